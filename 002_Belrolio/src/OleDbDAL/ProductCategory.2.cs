using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Belrolio.IDAL;
using Belrolio.Common;
namespace Belrolio.OleDbDAL
{
    /// <summary>
    /// 数据访问类:ProductCategory
    /// </summary>
    public partial class ProductCategory:IProductCategory
    {
    }
}
