/*
 * Holds one link between a product and a tag, with the user name and the time the link was added.
 */
using System;
namespace Belrolio.Model
{
	/// <summary>
	/// Belrolio_ProductTag:实体类
	/// </summary>
	public class ProductTag
	{
		public ProductTag()
		{}
		#region Model
		private int _productid;
		/// <summary>
		/// Defaults to the moment of construction, so AddTime has a value even if it is never
		/// assigned.
		/// </summary>
		private DateTime _addtime=DateTime.Now;
		private int _tagid;
		private string _username;
		public int ProductID
		{
			set{ _productid=value;}
			get{return _productid;}
		}
		public int TagID
		{
			set{ _tagid=value;}
			get{return _tagid;}
		}
		public string UserName
		{
			set{ _username=value;}
			get{return _username;}
		}
		public DateTime AddTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		#endregion Model

	}
}
