/*
 * Data-access contract for administrator records: single-record operations are addressed by user
 * name, while the list takes a raw where-clause string.
 */
using Belrolio.Model;
using System.Collections.Generic;

namespace Belrolio.IDAL
{
    /// <summary>
    /// IAdmin 的摘要说明
    /// </summary>
    public interface IAdmin
    {
        void DeleteAll();
        bool Exists(string UserName);
        void Add(Belrolio.Model.Admin model);
        void Update(Belrolio.Model.Admin model);
        void Delete(string UserName);
        Belrolio.Model.Admin GetModel(string UserName);
        List<Belrolio.Model.Admin> GetList(string strWhere);

        
    }
}
