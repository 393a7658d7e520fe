// Stand-in for WebMatrix.WebData's WebSecurity (not served by any registry here):
// only the members that the helpers call, read from the current request's forms identity.
namespace WebMatrix.WebData
{
    using System.Web;

    public static class WebSecurity
    {
        public static bool IsAuthenticated
        {
            get { return HttpContext.Current.Request.IsAuthenticated; }
        }

        public static string CurrentUserName
        {
            get { return HttpContext.Current.User.Identity.Name; }
        }
    }
}
