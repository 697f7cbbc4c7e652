/*
 * Links products to tags in Belrolio_ProductTags and keeps the Tag table in step. The batch Add
 * takes '|'-separated tag names. For each name it creates the tag if missing or raises the usage
 * count of an existing one through the Tag data class, then writes one link row, and it returns
 * the tag IDs it used. The other methods insert, update, delete and list link rows directly
 * through DbHelperOle.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using Belrolio.IDAL;
using Belrolio.Common;
using Belrolio.Model;

namespace Belrolio.OleDbDAL
{



    public class ProductTag : IProductTag
    {
        public ProductTag()
        { }

        /// <summary>
        /// 批量添加TAG
        /// </summary>
        /// <returns></returns>
        public string Add(string tagIDs, string tagNames, int productID)
        {

            string[] ids = tagIDs.Split('|');
            // Names are split on '|' and blank entries are skipped, so a||b yields links for a and
            // b only.
            string[] names = tagNames.Split('|');
            StringBuilder savedIDs = new StringBuilder();
            Tag tagDal = new Tag();
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i].Trim() == "") continue;
                //是旧的ID
                Belrolio.Model.Tag tag=tagDal.GetModel(names[i]);
                // A TagID of 0 from GetModel is taken to mean the name is not stored yet. Such a
                // tag gets the next ID from GetNewID and is inserted before the link row that
                // refers to it.
                if (tag.TagID == 0)
                {
                    tag = new Model.Tag();
                    tag.TagName = names[i];

                    tag.TagID=tagDal.GetNewID();
                    tagDal.Add(tag);
                }
                else {
                    // An existing tag's count rises by one for each name that maps to it. A name
                    // repeated within one call is therefore counted and linked again each time.
                    tag.TagNum += 1;
                    tagDal.Update(tag);
                }
                Belrolio.Model.ProductTag ptModel = new Model.ProductTag();
                ptModel.ProductID = productID;
                ptModel.TagID = tag.TagID;
                Add(ptModel);
                // Each used ID is appended with a trailing '|', which is trimmed after the loop.
                // Names a and b with IDs 5 and 9 give 5|9, and all-blank input gives an empty
                // string.
                savedIDs.Append(tag.TagID);
                savedIDs.Append('|');

            }
            string re = savedIDs.ToString(); ;
            if(re.EndsWith("|"))
                re= re.Substring(0,re.Length-1);
            return re;
        }




        public void Add(Belrolio.Model.ProductTag model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Belrolio_ProductTags(");
            // AddTime and UserName are written from the model as they are; the batch Add above
            // does not assign them on the models it builds.
            strSql.Append("AddTime,ProductID,TagID,UserName)");
            strSql.Append(" values (");
            strSql.Append("@AddTime,@ProductID,@TagID,@UserName)");
            OleDbParameter[] parameters = {
					new OleDbParameter("@AddTime", OleDbType.Date),
					new OleDbParameter("@ProductID", OleDbType.Integer,4),
					new OleDbParameter("@TagID", OleDbType.Integer,4),
					new OleDbParameter("@UserName", OleDbType.VarChar,255)};
            parameters[0].Value = model.AddTime;
            parameters[1].Value = model.ProductID;
            parameters[2].Value = model.TagID;
            parameters[3].Value = model.UserName;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Belrolio.Model.ProductTag model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Belrolio_ProductTags set ");
            strSql.Append("AddTime=@AddTime,");
            strSql.Append("ProductID=@ProductID,");
            strSql.Append("TagID=@TagID,");
            strSql.Append("UserName=@UserName");
            // Rows are matched on the product and tag pair, and those two columns are set back to
            // the same values, so only AddTime and UserName change.
            strSql.Append(" where ProductID=@ProductID and TagID=@TagID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@AddTime", OleDbType.Date),
					new OleDbParameter("@ProductID", OleDbType.Integer,4),
					new OleDbParameter("@TagID", OleDbType.Integer,4),
					new OleDbParameter("@UserName", OleDbType.VarChar,255)};
            parameters[0].Value = model.AddTime;
            parameters[1].Value = model.ProductID;
            parameters[2].Value = model.TagID;
            parameters[3].Value = model.UserName;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int PID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrolio_ProductTags ");
            // Removes every tag link of one product, not a single row. The tags themselves and
            // their counts are left untouched.
            strSql.Append(" where productid=@productid");
            OleDbParameter[] parameters = {
					new OleDbParameter("productid", OleDbType.Integer)
			};
            parameters[0].Value = PID;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }
        public void TagDelete(int tagid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrolio_ProductTags ");
            // Removes every link to one tag across all products, again leaving the Tag row as it
            // is.
            strSql.Append(" where tagid=@tagid");
            OleDbParameter[] parameters = {
					new OleDbParameter("tagid", OleDbType.Integer)
			};
            parameters[0].Value = tagid;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AddTime,ProductID,TagID,UserName ");
            strSql.Append(" FROM Belrolio_ProductTags ");
            // strWhere must be non-null. Blank text returns all link rows; otherwise the text is
            // appended as raw SQL, and the result comes back as a DataSet rather than model
            // objects.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperOle.Query(strSql.ToString());
        }


    }
}
