/*
 * Page helpers that read product and category rows through the ProductDataBase connection and
 * render them as HTML. The name lookup returns its value directly. Every other helper returns a
 * HelperResult whose writer callback runs its query or file check only when the result is written
 * out. The drop-down helpers turn each row into a SelectListItem, with the id as value and the
 * title as text, and pass selectedValue on so the matching option is preselected. The image
 * helpers use ~/Shared/Images/{id}.png when that file exists on disk and fall back to noImage.png
 * otherwise.
 */
namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Web.Helpers;
    using WebMatrix.Data;

    public class Products : System.Web.WebPages.HelperPage
    {
        // Obtain the product name for the given id.
        public static string GetProductNameFromId(int productID) {
            var database = Database.Open("ProductDataBase");
            var productSelect = "SELECT title FROM Products WHERE productID = @0";
            // QuerySingle takes the first row of the result, and .title reads that column from the
            // dynamic row.
            var productName = database.QuerySingle(productSelect, productID).title;
            return productName;
        }

        // A helper to create a drop-down list of categories from the database
        public static System.Web.WebPages.HelperResult CategoriesDropDownList(string name, string selectedValue) {
            return new System.Web.WebPages.HelperResult(writer => {
                var categoriesList = new List<SelectListItem>();
                var database = Database.Open("ProductDataBase");
                // Sorting by categoryTitle lists the options alphabetically by name.
                var categoriesSelect = "SELECT categoryId, categoryTitle FROM Categories ORDER BY categoryTitle";
                foreach(var row in database.Query(categoriesSelect)) {
                    categoriesList.Add(new SelectListItem(){
                        Value = row.categoryId.ToString(),
                        Text = row.categoryTitle,
                    });
                }
                // Passing null as the default option adds no empty placeholder entry, so the first
                // listed category is the initial choice when nothing matches selectedValue.
                WriteTo(writer, Html.DropDownList(name, null, categoriesList, selectedValue, null));
            });
        }

        // A helper to create a drop-down list of products from the database
        public static System.Web.WebPages.HelperResult ProductsDropDownList(string name, string selectedValue) {
            return new System.Web.WebPages.HelperResult(writer => {
                var productsList = new List<SelectListItem>();
                var database = Database.Open("ProductDataBase");
                // With no ORDER BY, the options appear in whatever order the database returns the
                // rows.
                var productsSelect = "SELECT productID, title FROM Products";
                foreach(var row in database.Query(productsSelect)) {
                    productsList.Add(new SelectListItem(){
                        Value = row.productID.ToString(),
                        Text = row.title,
                    });
                }
                WriteTo(writer, Html.DropDownList(name, null, productsList, selectedValue, null));
            });
        }

        // A helper to show the product image linked to the product details
        public static System.Web.WebPages.HelperResult ShowProductImage(string productId) {
            return new System.Web.WebPages.HelperResult(writer => {
                // For example, productId "7" gives ~/Shared/Images/7.png, and Server.MapPath turns
                // it into a physical path for the existence check.
                var filePath = "~/Shared/Images/"+productId+".png";
                if (System.IO.File.Exists(Server.MapPath(filePath))==false) {
                    filePath = "~/Shared/Images/noImage.png";
                }
                WriteLiteralTo(writer, "<a");
                // The href joins Href("~/details/") with the raw productId, so id 7 links to the
                // app-relative details/7 address.
                WriteAttributeTo(writer, "href", Tuple.Create(" href=\"", 1449), Tuple.Create("\"", 1476),
                    Tuple.Create(Tuple.Create("", 1456), Tuple.Create<System.Object, System.Int32>(Href("~/details/"), 1456), false),
                    Tuple.Create(Tuple.Create("", 1466), Tuple.Create<System.Object, System.Int32>(productId, 1466), false));
                WriteLiteralTo(writer, " ><img");
                // Href resolves the chosen ~ path, either the product image or the fallback, into
                // a URL the browser can load.
                WriteAttributeTo(writer, "src", Tuple.Create(" src=\"", 1483), Tuple.Create("\"", 1505),
                    Tuple.Create(Tuple.Create("", 1489), Tuple.Create<System.Object, System.Int32>(Href(filePath), 1489), false));
                WriteLiteralTo(writer, " alt=\"Product Image\"");
                WriteLiteralTo(writer, "/></a>\r\n");
            });
        }

        // A helper to show the product image without a link
        public static System.Web.WebPages.HelperResult ShowProductImageAdmin(string productId) {
            // Chooses the image with the same fallback rule as ShowProductImage but writes a bare
            // img tag.
            return new System.Web.WebPages.HelperResult(writer => {
                var filePath = "~/Shared/Images/"+productId+".png";
                if (System.IO.File.Exists(Server.MapPath(filePath))==false) {
                    filePath = "~/Shared/Images/noImage.png";
                }
                WriteLiteralTo(writer, "<img");
                WriteAttributeTo(writer, "src", Tuple.Create(" src=\"", 1786), Tuple.Create("\"", 1808),
                    Tuple.Create(Tuple.Create("", 1792), Tuple.Create<System.Object, System.Int32>(Href(filePath), 1792), false));
                WriteLiteralTo(writer, " alt=\"Product Image\"");
                WriteLiteralTo(writer, "/>\r\n");
            });
        }

        /// <summary>
        /// Gives the helper static access to the HttpApplication of the current request through
        /// Context.
        /// </summary>
        protected static System.Web.HttpApplication ApplicationInstance {
            get {
                return Context.ApplicationInstance;
            }
        }
    }
}
