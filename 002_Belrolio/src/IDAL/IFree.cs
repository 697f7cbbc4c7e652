/*
 * Data-access contract for Free records addressed by integer ID, with GetNewID for the next ID and
 * paged DataSet lists plus counts filtered by raw where-clause strings.
 */
using System.Data;
using Belrolio.Model;

namespace Belrolio.IDAL
{
    /// <summary>
    /// 接口层Free 的摘要说明
    /// </summary>
    public interface IFree
    {
        /// <summary>
        /// 获得新的自动编号
        /// </summary>
        int GetNewID();

        void Add(Belrolio.Model.Free model);

        System.Data.DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder);

        int GetCount(string strWhere);
        void Delete(int id);
    }
}
