/*
 * Data-access contract for announcements addressed by integer ID, with GetNewID supplying the next
 * ID and GetList taking a row count and a where-clause string.
 */
using System.Collections.Generic;
using Belrolio.Model;

namespace Belrolio.IDAL
{
    /// <summary>
    /// 接口层IAnnounce 的摘要说明
    /// </summary>
    public interface IAnnounce
    {
        /// <summary>
        /// 获得新的自动编号
        /// </summary>
        int GetNewID();

        void Add(Belrolio.Model.Announce model);
        void Update(Belrolio.Model.Announce model);
        void Delete(int ID);
        Belrolio.Model.Announce GetModel(int ID);
        List<Belrolio.Model.Announce> GetList(int count, string strWhere);

    }
}
