/*
 * Renders the shop's left sidebar as HTML. It opens the "ProductDataBase" connection, reads every
 * row of Categories and writes one link per row, alternating "odd" and "even" list classes by a
 * running counter. After the category list it writes fixed markup: a special-product box, a
 * newsletter field, a banner and Google +1, Tweet and Facebook Like buttons. All output goes
 * through the writer handed to the HelperResult delegate, so the query and the writing happen only
 * when the result is rendered into a page.
 */
namespace ASP {
    using System;
    using Microsoft.Web.Helpers;
    
    
    public class CategoriesHelpers : System.Web.WebPages.HelperPage {
        
        #line hidden

/// <summary>
/// Exposes the HttpApplication behind the static Context of the request being served.
/// </summary>
protected static System.Web.HttpApplication ApplicationInstance {
    get {
        return Context.ApplicationInstance;
    }
}

public static System.Web.WebPages.HelperResult category() {
    // The lambda body runs each time the returned HelperResult is written, so every render opens
    // the database and queries again.
    return new System.Web.WebPages.HelperResult(__razor_helper_writer=>{
WebMatrix.Data.Database db= WebMatrix.Data.Database.Open("ProductDataBase");
    
    //query to get category details
    string selectCommand = "SELECT * FROM Categories;";
WriteLiteralTo(__razor_helper_writer, "   <div");
WriteLiteralTo(__razor_helper_writer, " class=\"left_content\"");
WriteLiteralTo(__razor_helper_writer, ">\r\n    \r\n\r\n<div");
WriteLiteralTo(__razor_helper_writer, " class=\"title_box\"");
WriteLiteralTo(__razor_helper_writer, ">Categories</div>\r\n    \r\n        \r\n<ul");
WriteLiteralTo(__razor_helper_writer, " class=\"left_menu\"");
WriteLiteralTo(__razor_helper_writer, ">\r\n");
// Counts rows already written. Its parity picks the class, so row 0 gets "odd", row 1 "even" and
// row 2 "odd" again.
int i=0;
WriteLiteralTo(__razor_helper_writer, "\r\n");
                foreach (var categories in db.Query(selectCommand))
                {
                    // This test and the one below are complements, so exactly one list item is
                    // written per row.
                    if(i%2==0){
WriteLiteralTo(__razor_helper_writer, "    <li");
WriteLiteralTo(__razor_helper_writer, " class=\"odd\"");
WriteLiteralTo(__razor_helper_writer, "><a");
// The href is the literal "/Products/" followed by the row's categoryTitle. For example, a title
// of "Phones" gives /Products/Phones.
WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 376), Tuple.Create("\"", 416),
    Tuple.Create(Tuple.Create("", 383), Tuple.Create("/Products/", 383), true),
    Tuple.Create(Tuple.Create("", 393), Tuple.Create<object, int>((object)categories.categoryTitle, 393), false));
WriteLiteralTo(__razor_helper_writer, ">");
// WriteTo HTML-encodes the title before it goes into the link text.
WriteTo(__razor_helper_writer, categories.categoryTitle);
WriteLiteralTo(__razor_helper_writer, "</a></li> \r\n");
                    }
                    if(i%2!=0){
WriteLiteralTo(__razor_helper_writer, "    <li");
WriteLiteralTo(__razor_helper_writer, " class=\"even\"");
WriteLiteralTo(__razor_helper_writer, "><a");
WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 506), Tuple.Create("\"", 546),
    Tuple.Create(Tuple.Create("", 513), Tuple.Create("/Products/", 513), true),
    Tuple.Create(Tuple.Create("", 523), Tuple.Create<object, int>((object)categories.categoryTitle, 523), false));
WriteLiteralTo(__razor_helper_writer, ">");
WriteTo(__razor_helper_writer, categories.categoryTitle);
WriteLiteralTo(__razor_helper_writer, "</a></li> \r\n");
                    }
                    // The counter is incremented after both parity checks, so each check sees the
                    // index of the current row.
                    i++;
                }
WriteLiteralTo(__razor_helper_writer, "\r\n");
// This closes the list whatever the query returned. A Categories table with no rows leaves an
// empty ul under the Categories heading.
WriteLiteralTo(__razor_helper_writer, "    \r\n </ul> \r\n       \r\n \r\n        \r\n     \r\n\r\n<div");
WriteLiteralTo(__razor_helper_writer, " class=\"title_box\"");
WriteLiteralTo(__razor_helper_writer, ">Special Products</div>  \r\n    \r\n <div");
WriteLiteralTo(__razor_helper_writer, " class=\"border_box\"");
WriteLiteralTo(__razor_helper_writer, ">\r\n        \r\n <div");
WriteLiteralTo(__razor_helper_writer, " class=\"product_title\"");
WriteLiteralTo(__razor_helper_writer, "><a");
// Href resolves the app-relative "~/details/25" against the application root. The image link below
// uses the same target, so the title and the picture lead to the same page.
WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 1747), Tuple.Create("\"", 1766),
    Tuple.Create(Tuple.Create("", 1754), Tuple.Create<object, int>(Href("~/details/25"), 1754), false));
WriteLiteralTo(__razor_helper_writer, ">Motorola 156 MX-VL</a></div>\r\n        \r\n <div");
WriteLiteralTo(__razor_helper_writer, " class=\"product_img\"");
WriteLiteralTo(__razor_helper_writer, "><a");
WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 1836), Tuple.Create("\"", 1855),
    Tuple.Create(Tuple.Create("", 1843), Tuple.Create<object, int>(Href("~/details/25"), 1843), false));
WriteLiteralTo(__razor_helper_writer, "><img");
WriteLiteralTo(__razor_helper_writer, " src=\"/Shared/Images/laptop.png\"");
WriteLiteralTo(__razor_helper_writer, " alt=\"NO\"");
WriteLiteralTo(__razor_helper_writer, " title=\"\"");
WriteLiteralTo(__razor_helper_writer, "  /></a></div>\r\n        \r\n\r\n <div");
WriteLiteralTo(__razor_helper_writer, " class=\"prod_price\"");
WriteLiteralTo(__razor_helper_writer, "><span");
WriteLiteralTo(__razor_helper_writer, " class=\"reduce\"");
WriteLiteralTo(__razor_helper_writer, ">350$</span> <span");
WriteLiteralTo(__razor_helper_writer, " class=\"price\"");
WriteLiteralTo(__razor_helper_writer, ">270$</span></div>\r\n     </div>  \r\n     \r\n     \r\n    \r\n <div");
WriteLiteralTo(__razor_helper_writer, " class=\"title_box\"");
WriteLiteralTo(__razor_helper_writer, ">Newsletter</div>  \r\n     \r\n<div");
WriteLiteralTo(__razor_helper_writer, " class=\"border_box\"");
WriteLiteralTo(__razor_helper_writer, ">\r\n\t\t\r\n<input");
WriteLiteralTo(__razor_helper_writer, " type=\"text\"");
WriteLiteralTo(__razor_helper_writer, " name=\"newsletter\"");
WriteLiteralTo(__razor_helper_writer, " class=\"newsletter_input\"");
WriteLiteralTo(__razor_helper_writer, " value=\"your email\"");
WriteLiteralTo(__razor_helper_writer, "/>\r\n       \r\n <a");
WriteLiteralTo(__razor_helper_writer, " href=\"#\"");
WriteLiteralTo(__razor_helper_writer, " class=\"join\"");
WriteLiteralTo(__razor_helper_writer, ">join</a>\r\n     </div>  \r\n     \r\n     <div");
WriteLiteralTo(__razor_helper_writer, " class=\"banner_adds\"");
WriteLiteralTo(__razor_helper_writer, ">\r\n     \r\n     \r\n<a");
WriteLiteralTo(__razor_helper_writer, " href=\"#\"");
WriteLiteralTo(__razor_helper_writer, "><img");
WriteLiteralTo(__razor_helper_writer, " src=\"/Shared/Images/bann2.jpg\"");
WriteLiteralTo(__razor_helper_writer, " alt=\"NO\"");
WriteLiteralTo(__razor_helper_writer, " title=\"\"");
WriteLiteralTo(__razor_helper_writer, "  /></a>\r\n     </div>    \r\n        \r\n    \r\n    <fieldset>\r\n<legend>Share</legend>\r\n<p>\r\n");
// Writes the Google +1 button markup built by the Microsoft.Web.Helpers helper straight into the
// sidebar.
WriteTo(__razor_helper_writer, GooglePlusOne.PlusOneButton(GooglePlusOne.Languages.EnglishUS, GooglePlusOne.Sizes.Standard, GooglePlusOne.DisplayTypes.All, GooglePlusOne.AnnotationTypes.Bubble, 450));
WriteLiteralTo(__razor_helper_writer, "\r\n</p>\r\n<p>\r\n");
WriteTo(__razor_helper_writer, Twitter.TweetButton("horizontal", "Tweet", @"Check this out on the BrilaLio site!", "", "", "DorvaVel", "", ""));
WriteLiteralTo(__razor_helper_writer, "\r\n</p>\r\n<p>\r\n");
// Takes the full URL of the page now being served. The Like button therefore refers to whichever
// page includes this sidebar, not to a fixed address.
var thisURL = Request.Url.ToString();
WriteLiteralTo(__razor_helper_writer, "\r\n");
WriteTo(__razor_helper_writer, Facebook.LikeButton(thisURL, "standard", false, 230, 25, "like", "", "light", ""));
WriteLiteralTo(__razor_helper_writer, "\r\n</p>\r\n</fieldset>\r\n </div>");
// This closing tag matches the left_content div opened at the start of the helper, so the
// sidebar's markup stays balanced.
WriteLiteralTo(__razor_helper_writer, "<!-- end of left content -->\r\n");
});}
    }
}
