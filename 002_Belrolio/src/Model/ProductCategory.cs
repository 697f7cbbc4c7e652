/*
 * Holds one category's ID, name, description, visibility flag and sort value, each as a private
 * field behind a plain get/set property with no checks. DataReaderToModel fills it from a data
 * row.
 */
namespace Belrolio.Model
{
    /// <summary>
    /// 实体类ProductCategory
    /// </summary>
    public class ProductCategory
    {
        /// <summary>
        /// The empty constructor leaves CategoryID and OrderId at 0, IsVisible false and both
        /// strings null; rows mapped by DataReaderToModel instead get "" for NULL text.
        /// </summary>
        public ProductCategory()
        { }
        #region Model
        private int _categoryid;
        private string _categoryname;
        private string _description;
        private bool _isvisible;
        private int _orderid;
        /// <summary>
        /// 分类ID
        /// </summary>
        public int CategoryID
        {
            set { _categoryid = value; }
            get { return _categoryid; }
        }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName
        {
            set { _categoryname = value; }
            get { return _categoryname; }
        }
        /// <summary>
        /// 分类说明
        /// </summary>
        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool IsVisible
        {
            set { _isvisible = value; }
            get { return _isvisible; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderId
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        #endregion Model

    }
}
