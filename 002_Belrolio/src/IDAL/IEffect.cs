/*
 * Data-access contract for effect records, with a check keyed by pid, uid and ip, inserts, a count
 * and paged DataSet lists filtered by where-clause text.
 */
using System.Data;

using Belrolio.Model;

namespace Belrolio.IDAL
{
    /// <summary>
    /// 接口层Effect 的摘要说明
    /// </summary>
    public interface IEffect
    {
        bool Exists(int pid,int uid,string ip);


        void Add(Belrolio.Model.Effects model);


        int GetCount(string strWhere);
        System.Data.DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder);
        
    }
}
