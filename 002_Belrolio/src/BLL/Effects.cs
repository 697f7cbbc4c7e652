/*
 * Business-layer wrapper for effect records that hands every call unchanged to an IEffects object
 * from DataAccess.CreateEffects. Nothing is checked, cached or converted here, so a strWhere
 * filter, the order text and the page numbers reach the data layer exactly as the caller gave
 * them, and its results come back as they are.
 */
using System.Data;
using Belrolio.Common;
using Belrolio.DALFactory;
using Belrolio.Model;
using Belrolio.IDAL;
namespace Belrolio.BLL
{
	/// <summary>
	/// 业务逻辑类Effects 的摘要说明。
	/// </summary>
	public class Effects
	{
		private readonly IEffects dal=DataAccess.CreateEffects();
		public Effects()
		{}
		#region  BasicMethod

		/// <summary>
		/// 获取查询结果总行数
		/// </summary>
		public int GetCount(string strWhere)
		{
			return dal.GetCount(strWhere);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int pid, int uid, string ip)
		{
			return dal.Exists(pid,uid,ip);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.Effects model)
		{
			dal.Add(model);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder)
		{
			return dal.GetList(PageSize, PageIndex, strWhere, strOrder);
		}

		#endregion  BasicMethod
	}
}
