using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace QMS.Controllers
{
    // Lets in a session whose login role (Session["role"], set by Home/Login) is one of Roles; sends anyone else to the login page.
    public class RoleAttribute : AuthorizeAttribute
    {
        protected override bool AuthorizeCore(HttpContextBase httpContext)
        {
            // A session with no role gives null, which no entry matches. Entries are not trimmed,
            // so list roles without spaces.
            return Roles.Split(',').Contains(httpContext.Session["role"] as string);
        }

        protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            filterContext.Result = new RedirectResult("/");
        }
    }
}
