using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.Model;
using Belrolio.Common;
using Belrolio.BLL;

namespace Belrolio.UI
{
	public partial class ListView : System.Web.UI.UserControl
	{
		/// <summary>
		/// 展示形式，绿色、黄色、白色
		/// </summary>
		public string CssText;
	}
}
