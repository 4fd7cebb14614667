/*
 * Admin actions here list and edit news alerts, user accounts and the question sets for the
 * student and teacher evaluation forms, and show both stored evaluation tables read-only. Each
 * entity follows the same cycle: a GET list action, a POST add or delete, a GET that loads one row
 * into an edit view, and a POST that copies posted fields onto the tracked row. Every POST
 * redirects back to its list action, and all reads and writes go through the one context field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Helpers;
using QMS.Models;

namespace QMS.Controllers
{
    [Role(Roles = "admin")]
    public class AdminController : Controller
    {
        /// <summary>
        /// One context per controller instance; MVC builds a new controller for each request, so
        /// tracked entities live only for that request.
        /// </summary>
        Database1Entities db = new Database1Entities();
        // GET: Admin
        public ActionResult TchrTotchr()
        {
            // The teacher-by-teacher evaluations reach the view through ViewBag.list, not as the
            // model.
            var list = db.TchrByTchrEvaluations.ToList();
            ViewBag.list = list;
            return View();
        }
        public ActionResult StDToTchr()
        {
            var tlist = db.TchrEvalByStds.ToList();
            ViewBag.tlist = tlist;
            return View();
        }
        public ActionResult Index()
        {
            var list = db.NewsAlerts.ToList();


            return View(list);
        }

        public ActionResult Newsalert()
        {
            var list = db.NewsAlerts.ToList();


            return View(list);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult NewsAdd(NewsAlert sn)
        {
            // Form keys t1 to t4 overwrite whatever model binding put into sn, so the view must
            // post those names; a missing key leaves that property null.
            sn.News = Request["t1"];
            sn.Link = Request["t2"];
            sn.Status = Request["t3"];
            sn.detail = Request["t4"];
            db.NewsAlerts.Add(sn);
            db.SaveChanges();
            return RedirectToAction("Newsalert");
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult NewsDelete(int id)
        {
            // First throws InvalidOperationException when no row has this id, so a stale id fails
            // the request instead of redirecting.
            var s = db.NewsAlerts.Where(x => x.Id == id).First();
            db.NewsAlerts.Remove(s);
            db.SaveChanges();
            return RedirectToAction("Newsalert");
        }
        public ActionResult NewsUpdate(int id)
        {
            var s = db.NewsAlerts.Where(x => x.Id == id).First();

            return View(s);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult NNewsUpdate(NewsAlert ss)
        {
            // Loads the tracked row and copies only the four editable fields onto it; SaveChanges
            // then writes those changes, and any other posted property is ignored.
            var s = db.NewsAlerts.Where(x => x.Id ==ss.Id).First();
            s.News = ss.News;
            s.Link = ss.Link;
            s.Status = ss.Status;
            s.detail = ss.detail;
            db.SaveChanges();
            return RedirectToAction("Newsalert");
        }

        public ActionResult User()
        {
            var s = db.Users.ToList();
            return View(s);
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult AddUser( User sn)
        {
            // The plain pin is replaced by a salted hash before storing; a missing pin is hashed
            // as an empty string, which Login can then verify against an empty input.
            sn.Pin = Crypto.HashPassword(sn.Pin ?? "");
            db.Users.Add(sn);
            db.SaveChanges();
            return RedirectToAction("User");
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult DeleteUser(int id)
        {
            var s = db.Users.Where(x => x.Id == id).First();
            db.Users.Remove(s);
            db.SaveChanges();
            return RedirectToAction("User");
        }
        public ActionResult UpdateUser(int id)
        {
            var s = db.Users.Where(x => x.Id == id).First();
            return View(s);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult UpdateUUser(User ss)
        {
            var s = db.Users.Where(x => x.Id == ss.Id).First();
            s.Name = ss.Name;
            s.UserName = ss.UserName;
            // If the posted pin equals the stored hash, the form sent the hash back unchanged and
            // it is kept; any other value is taken as a new plain pin and hashed. For example,
            // posting 1234 over a stored hash stores HashPassword("1234").
            s.Pin = ss.Pin == s.Pin ? s.Pin : Crypto.HashPassword(ss.Pin ?? "");
            s.Email = ss.Email;
            s.Phone = ss.Phone;
            s.Address = ss.Address;
            s.Status = ss.Status;
            s.Role = ss.Role;
            s.gender = ss.gender;
            db.SaveChanges();
            return RedirectToAction("User");
        }
        public ActionResult QfStudent()
        {
            var s = db.QFStudents.ToList();
            return View(s);
            
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult AddQfStudent(QFStudent sn)
        {
            // Question, answer and status come from form keys t1 to t3, the same pattern as
            // NewsAdd.
            sn.Question = Request["t1"];
            sn.Ans = Request["t2"];
            sn.status = Request["t3"];
            
            db.QFStudents.Add(sn);
                db.SaveChanges();
            return RedirectToAction("QfStudent");

        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult DeleteQFStudent(int id)
            {
            var s = db.QFStudents.Where(x => x.Id == id).First();
            db.QFStudents.Remove(s);
            db.SaveChanges();
            return RedirectToAction("QfStudent");
        }
        public ActionResult UpdateQFStudent(int id)
        {
            var s = db.QFStudents.Where(x => x.Id == id).First();
            return View(s);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult UpdateQQFStudent(QFStudent ss)
        {
            var s = db.QFStudents.Where(x => x.Id == ss.Id).First();
            s.Question = ss.Question;
            s.Ans = ss.Ans;
            s.status = ss.status;
            db.SaveChanges();
            return RedirectToAction("QfStudent");
        }

        public ActionResult QFTeacher()
        {
            var s = db.QFTeachers.ToList();
            return View(s);

        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult AddQFTeacher(QFTeacher sn)
        {
            sn.Question = Request["t1"];
            sn.Ans = Request["t2"];
            sn.status = Request["t3"];

            db.QFTeachers.Add(sn);
            db.SaveChanges();
            return RedirectToAction("QFTeacher");

        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult DeleteQFTeacher(int id)
        {
            var s = db.QFTeachers.Where(x => x.Id == id).First();
            db.QFTeachers.Remove(s);
            db.SaveChanges();
            return RedirectToAction("QFTeacher");
        }
        public ActionResult UpdateQFTeacher(int id)
        {
            var s = db.QFTeachers.Where(x => x.Id == id).First();
            return View(s);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult UpdateQQFTeacher(QFTeacher ss)
        {
            // Same copy-onto-tracked-row update as the student question set, limited to Question,
            // Ans and status.
            var s = db.QFTeachers.Where(x => x.Id == ss.Id).First();
            s.Question = ss.Question;
            s.Ans = ss.Ans;
            s.status = ss.status;
            db.SaveChanges();
            return RedirectToAction("QFTeacher");
        }
    }
}
