/*
 * Data-access contract for FriendSite records addressed by SiteID; GetNewID supplies the next ID,
 * and GetList returns model objects filtered by a where-clause string.
 */
using System.Collections.Generic;
using Belrolio.Model;

namespace Belrolio.IDAL
{
    /// <summary>
    /// 接口层FriendSite 的摘要说明
    /// </summary>
    public interface IFriendSite
    {
        /// <summary>
        /// 获得新的自动编号
        /// </summary>
        int GetNewID();

        void Add(Belrolio.Model.FriendSite model);
        void Update(Belrolio.Model.FriendSite model);
        void Delete(int SiteID);
        Belrolio.Model.FriendSite GetModel(int SiteID);
        List<Belrolio.Model.FriendSite> GetList(string strWhere);

    }
}
