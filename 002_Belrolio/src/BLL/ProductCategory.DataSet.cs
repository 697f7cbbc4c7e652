/*
 * Maps the first table of a category DataSet to a list of ProductCategory models, one per row, in
 * row order; an empty table gives an empty list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Belrolio.IDAL;
using Belrolio.DALFactory;
using Belrolio.Model;

namespace Belrolio.BLL
{
    /// <summary>
    /// ProductCategory
    /// </summary>
    public partial class ProductCategory
    {

        /// <summary>
        /// 数据表转实体
        /// </summary>
        private List<Belrolio.Model.ProductCategory> DsToProductCategory(DataSet ds)
        {
            List<Belrolio.Model.ProductCategory> ls = new List<Belrolio.Model.ProductCategory>();
            int rowsCount = ds.Tables[0].Rows.Count;
            if (rowsCount > 0)
            {
                for (int n = 0; n < rowsCount; n++)
                {
                    Belrolio.Model.ProductCategory model = new Belrolio.Model.ProductCategory();

                    // CategoryID and OrderId are set only when the cell is non-empty, so DBNull
                    // leaves 0; a non-numeric value throws FormatException.
                    if (ds.Tables[0].Rows[n]["CategoryID"].ToString() != "")
                    {
                        model.CategoryID = int.Parse(ds.Tables[0].Rows[n]["CategoryID"].ToString());
                    }
                    model.CategoryName = ds.Tables[0].Rows[n]["CategoryName"].ToString();
                    // The lower-case "description" still finds the column, because DataRow name
                    // lookup falls back to ignoring case.
                    model.Description = ds.Tables[0].Rows[n]["description"].ToString();
                    if (ds.Tables[0].Rows[n]["IsVisible"].ToString() != "")
                    {
                        // "1", or "true" in any case, means visible; any other non-empty value
                        // such as "0" hides the category, and an empty cell keeps the model's
                        // default.
                        if ((ds.Tables[0].Rows[n]["IsVisible"].ToString() == "1") || (ds.Tables[0].Rows[n]["IsVisible"].ToString().ToLower() == "true"))
                        {
                            model.IsVisible = true;
                        }
                        else
                        {
                            model.IsVisible = false;
                        }
                    }
                    if (ds.Tables[0].Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = int.Parse(ds.Tables[0].Rows[n]["OrderId"].ToString());
                    }
                    ls.Add(model);
                }
            }
            return ls;
        }

    }
}
