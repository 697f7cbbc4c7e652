/*
 * Accepts a name as a theme only if it contains no invalid file-name characters and is not made up
 * solely of dots, so "blue" passes while ".." or a name containing a path separator fails.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Belrolio.Model;
using Belrolio.Config;
using Belrolio.UI;

namespace Belrolio.UserControl
{
    public partial class BasicList : System.Web.UI.UserControl
    {
        private static bool IsThemeName(string name)
        {
            return name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0 && name.Trim('.').Length > 0;
        }
}
}
