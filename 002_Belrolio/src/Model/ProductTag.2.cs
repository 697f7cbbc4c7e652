using System;
namespace Belrolio.Model
{
	/// <summary>
	/// ProductTag:实体类
	/// </summary>
    public class ProductTag
    {
        #region Model

        private int productID;
        private int tagID;
        private string userName;
        private DateTime addTime = DateTime.Now;

        public DateTime AddTime
        {
            set { addTime = value; }
            get { return addTime; }
        }
        public int ProductID
        {
            set { productID = value; }
            get { return productID; }
        }
        public int TagID
        {
            set { tagID = value; }
            get { return tagID; }
        }
        public string UserName
        {
            set { userName = value; }
            get { return userName; }
        }
        #endregion Model

    }
}
