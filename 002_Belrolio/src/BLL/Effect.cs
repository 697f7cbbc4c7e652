/*
 * Business-layer facade over effect-record data access: each method passes its arguments unchanged
 * to one factory-made data-access object. It counts rows for a where clause, checks whether a
 * product, user and IP combination already has a record, adds records and returns a paged DataSet.
 */
using System.Data;
using Belrolio.Common;
using Belrolio.Model;
namespace Belrolio.BLL
{
    /// <summary>
    /// 数据记录表
    /// </summary>
    public class Effect
    {
        private readonly IDAL.IEffect dal = DALFactory.DataAccess.CreateEffect();
        public Effect()
        { }
        #region  BasicMethod

        #region ExtensionMethod


        /// <summary>
        /// 执行sql where条件数量
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public int GetCount(string strWhere)
        {
            // strWhere is passed through as a SQL condition, so its syntax must suit the data
            // layer.
            return dal.GetCount(strWhere);
        }



        /// <summary>
        /// 是否已经浏览过
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="uid"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public bool Exists(int pid,int uid,string ip)
        {
            // All three values are matched together: the product id, the user id and the IP.
            return dal.Exists(pid, uid, ip);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Belrolio.Model.Effects model)
        {
            dal.Add(model);
        }


        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder)
        {
            return dal.GetList(PageSize, PageIndex, strWhere, strOrder);
        }
        #endregion  ExtensionMethod
        #endregion  BasicMethod
    }
}
