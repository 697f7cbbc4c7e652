using System;
using System.Data;
using System.Text;
using Belrolio.Common;
using System.Data.OleDb;
using Belrolio.Model;
namespace Belrolio.OleDbDAL
{
    /// <summary>
    /// 数据访问类:Admin
    /// </summary>
    public partial class Admin : Belrolio.IDAL.IAdmin
    {
    }
}
