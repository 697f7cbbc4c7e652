/*
 * Passes product-tag calls to a data object made by DALFactory; saving tags clears the product's
 * existing links before adding the new ones, so the call replaces rather than merges.
 */
namespace Belrolio.BLL
{
	/// <summary>
	/// 产品与标签
	/// </summary>
	public class ProductTag
	{
		private readonly IDAL.IProductTag dal = DALFactory.DataAccess.CreateProductTag();

		/// <summary>
		/// 保存产品的标签(取代原有的), 新标签先建立; 返回标签ID列表
		/// </summary>
		public string Add(string tagIDs, string tagNames, int productID)
		{
			dal.Delete(productID);
			return dal.Add(tagIDs, tagNames, productID);
		}

		/// <summary>
		/// 删除标签及其与产品的关联
		/// </summary>
		public void TagDelete(int tagid)
		{
			dal.TagDelete(tagid);
		}
	}
}
