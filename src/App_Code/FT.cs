/*
 * Helpers that read the current request and session through HttpContext.Current, so they work only
 * during a request.
 */
using System.Web;
using FT.GenericBL;

namespace FT
{
    /// <summary>Base class of the site's pages.</summary>
    public class BasePage : System.Web.UI.Page { }

    public static class Utility
    {
        public static bool IsMobileDevice()
        {
            return HttpContext.Current.Request.Browser.IsMobileDevice;
        }

        public static bool IsTabletDevice()
        {
            // A null user agent becomes empty, giving false rather than throwing; the match is
            // case-sensitive.
            return (HttpContext.Current.Request.UserAgent ?? "").Contains("iPad");
        }

        /// <summary>The link tag of the named stylesheet under css/.</summary>
        public static string IncludeCSS(string strName)
        {
            return "<link rel=\"stylesheet\" href=\"css/" + strName + ".css\" />";
        }
    }

    public static class SessionManager
    {
        public static User GetLoggedinUser
        {
            // Null when no User is stored under this key.
            get { return HttpContext.Current.Session["User"] as User; }
        }
    }
}
