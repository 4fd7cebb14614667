/*
 * Serves the public front page and sign-in. Login finds accounts by user name, checks the
 * submitted pin against each stored hash, and on success stores the role and user name in session.
 * For teachers, heads and students it also stores the account id, then sends the user to their
 * area's Index; a failed check returns to the Home Index.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Helpers;
using QMS.Models;

namespace QMS.Controllers
{
    public class HomeController : Controller
    {
        Database1Entities db = new Database1Entities();
        public ActionResult Index()
        {
            var list = db.NewsAlerts.ToList();
            return View(list);
        }
        public ActionResult Login(User usr)
        {
           

            // ToList brings the name matches into memory because the hash check cannot run in the
            // database; Find returns the first whose hash verifies, or null.
            var user = db.Users.Where(x => x.UserName.Equals(usr.UserName)).ToList().Find(x => Crypto.VerifyHashedPassword(x.Pin, usr.Pin ?? ""));
            if (user != null)
            {
                Session["role"] = user.Role;
                if (user.Role.Equals("admin"))
                {
                    Session["username"] = usr.UserName;
                    Session["span"] = "";
                    return RedirectToAction("Index", "Admin");
                }
                else if (user.Role.Equals("teacher"))
                {
                    Session["TchrId"] = user.Id;
                    Session["username"] = usr.UserName;
                    Session["span"] = "";
                    return RedirectToAction("Index", "Teacher");
                }
                else if (user.Role.Equals("student"))
                {
                    Session["stdId"] = user.Id;
                    Session["username"] = usr.UserName;
                    Session["span"] = "";
                    return RedirectToAction("Index", "Student");
                }
                else if (user.Role.Equals("head"))
                {
                    // Heads reuse the TchrId key, which KheadController reads as the evaluator's
                    // id.
                    Session["TchrId"] = user.Id;
                    Session["username"] = usr.UserName;
                    Session["span"] = "";
                    return RedirectToAction("Index", "Khead");
                }
            }

            // Reached on bad credentials and also on a role matching no branch, though
            // Session["role"] is already set in that case.
            return RedirectToAction("Index", "Home");
        }

      
    }
}
