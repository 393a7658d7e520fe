/*
 * Renders the site's account summary bar as HTML. For a signed-in user it shows their name linked
 * to the password page, the cart count, a logout link, and an admin link for users in the Admin
 * role; anonymous visitors get login, cart and register links instead. AccountSummary returns a
 * HelperResult whose delegate writes to the supplied TextWriter when the result is rendered.
 * Session cart and WebSecurity login state are read at that point.
 */
namespace ASP { 
using System;
using System.Web;
using System.Web.Helpers;
using System.Web.Security;
using System.Web.UI;
using System.Web.WebPages;
using System.Web.WebPages.Html;
using WebMatrix.Data;
using WebMatrix.WebData;

public class MembershipHelpers : System.Web.WebPages.HelperPage {
    public static System.Web.WebPages.HelperResult AccountSummary() {
        return new System.Web.WebPages.HelperResult(delegate(System.IO.TextWriter __razor_helper_writer) {
            // Starts at zero so a visitor with no "cart" session entry sees 0 items. Any other
            // value stored under that key must be a Cart, or the cast throws.
            int cartCount = 0;
            if (Session["cart"] != null) {
                cartCount = ((Cart)Session["cart"]).Items.Count;
            }

            // This single check picks the whole set of links, but both branches show the same cart
            // count.
            if (WebSecurity.IsAuthenticated) {
                WriteLiteralTo(__razor_helper_writer, "\r\nWelcome <a");
                // Href resolves each ~ path against the application root, so links stay correct
                // when the site runs under a virtual directory.
                WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 206), Tuple.Create("\"", 246), Tuple.Create(Tuple.Create("", 213), Tuple.Create<System.Object, System.Int32>(Href("~/Account/ChangePassword"), 213), false));
                WriteLiteralTo(__razor_helper_writer, ">\r\n");

                // WriteTo HTML-encodes the user name before it reaches the page.
                WriteTo(__razor_helper_writer, WebSecurity.CurrentUserName);
                WriteLiteralTo(__razor_helper_writer, "\r\n</a> |\r\n\r\n<a");
                WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 292), Tuple.Create("\"", 321), Tuple.Create(Tuple.Create("", 299), Tuple.Create<System.Object, System.Int32>(Href("~/ShopingCart"), 299), false));
                WriteLiteralTo(__razor_helper_writer, ">Cart - ");

                WriteTo(__razor_helper_writer, cartCount);
                WriteLiteralTo(__razor_helper_writer, " item(s)</a> |\r\n<a");
                WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 362), Tuple.Create("\"", 394), Tuple.Create(Tuple.Create("", 369), Tuple.Create<System.Object, System.Int32>(Href("~/Account/Logout"), 369), false));
                WriteLiteralTo(__razor_helper_writer, ">Logout</a>\r\n");

                // The role lookup uses the current user name on every render. Only Admin members
                // get the extra link, appended after Logout with its own separator.
                if (Roles.IsUserInRole(WebSecurity.CurrentUserName, "Admin")) {
                    WriteLiteralTo(__razor_helper_writer, "\r\n| <a");
                    WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 487), Tuple.Create("\"", 518), Tuple.Create(Tuple.Create("", 494), Tuple.Create<System.Object, System.Int32>(Href("~/Admin/Default"), 494), false));
                    WriteLiteralTo(__razor_helper_writer, ">Admin</a>\r\n");

                 
WriteLiteralTo(__razor_helper_writer, "\r\n");

                }



WriteLiteralTo(__razor_helper_writer, "\r\n");


            }
            else {
                // Anonymous visitors still see a cart count, because the cart is kept in session
                // rather than tied to an account.
                WriteLiteralTo(__razor_helper_writer, "\r\n<a");
                WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 572), Tuple.Create("\"", 603), Tuple.Create(Tuple.Create("", 579), Tuple.Create<System.Object, System.Int32>(Href("~/Account/Login"), 579), false));
                WriteLiteralTo(__razor_helper_writer, ">Login</a> |\r\n<a");
                WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 620), Tuple.Create("\"", 649), Tuple.Create(Tuple.Create("", 627), Tuple.Create<System.Object, System.Int32>(Href("~/ShopingCart"), 627), false));
                WriteLiteralTo(__razor_helper_writer, ">Cart - ");

                WriteTo(__razor_helper_writer, cartCount);
                WriteLiteralTo(__razor_helper_writer, " item(s)</a> |\r\n<a");
                WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 690), Tuple.Create("\"", 724), Tuple.Create(Tuple.Create("", 697), Tuple.Create<System.Object, System.Int32>(Href("~/Account/Register"), 697), false));
                WriteLiteralTo(__razor_helper_writer, ">Register</a>\r\n");

                
WriteLiteralTo(__razor_helper_writer, "\r\n");

            }
        }
        );
    }
    public MembershipHelpers() {
    }
    /// <summary>
    /// Gives code in this helper class access to the HttpApplication of the current request's
    /// context.
    /// </summary>
    protected static System.Web.HttpApplication ApplicationInstance {
        get {
            return Context.ApplicationInstance;
        }
    }
}
}
