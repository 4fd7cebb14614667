/*
 * Serves teacher pages for rating fellow teachers and for managing quiz questions, all through one
 * Database1Entities context made with the controller. Rating runs in two steps: EvalutateTeacher
 * saves the posted row, then UpdateEvaluation reloads it by Id and writes its score. The
 * evaluator's identity comes from the session keys TchrId and username, not from the form.
 */
using QMS.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace QMS.Controllers
{
    [Role(Roles = "teacher,head")]
    public class TeacherController : Controller
    {
        Database1Entities db = new Database1Entities();


        // GET: Teacher
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult EvaluateTeacher()
        {
           
            // A missing TchrId session value converts to 0. No teacher then matches, Find returns
            // null, and Remove(null) leaves the list unchanged.
            int id = Convert.ToInt32(Session["TchrId"]);
            var tchrs = db.Users.Where(x => x.Role.Equals("teacher")).ToList();
            var me = tchrs.Find(x => x.Id.Equals(id));
            tchrs.Remove(me);

            ViewBag.tchrz = tchrs;

            return View(db.QFTeachers.ToList());
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult EvalutateTeacher(TchrByTchrEvaluation evaluation)
        {
            // tchrList must look like "id,name": "7,X" gives id 7 and name X. A value without a
            // comma makes tchr[1] throw.
            string[] tchr = Request["tchrList"].Split(',');
            evaluation.TchrId_Evaluted = Convert.ToInt32(tchr[0]);
            evaluation.TchrName_Evaluated = tchr[1];

            evaluation.TchrId_EvaluatedBy = Convert.ToInt32(Session["TchrId"]);
            evaluation.TchrName_EvaluatedBy = Convert.ToString(Session["username"]);

            db.TchrByTchrEvaluations.Add(evaluation);
            db.SaveChanges();

            // This call must come after SaveChanges, because the row has to be stored, with any
            // generated Id filled in, before UpdateEvaluation can look it up.
            UpdateEvaluation(evaluation.Id);

            return RedirectToAction("Index", "Teacher");
        }



        public void UpdateEvaluation(int id)
        {
            double denominator = 1000;
            int convertTo = 100;
            var evaluation = db.TchrByTchrEvaluations.Where(x => x.Id.Equals(id)).ToList().Find(x => x.Id.Equals(id));

            int result = Convert.ToInt32(evaluation.ans1) + Convert.ToInt32(evaluation.ans2) + Convert.ToInt32(evaluation.ans3) + Convert.ToInt32(evaluation.ans4) + Convert.ToInt32(evaluation.ans5);
            // Null answers convert to 0. Dividing by 1000 and then multiplying by 100 equals
            // sum/10: a sum of 125 gives 12.5, which Convert.ToInt32 rounds to even, so 12 is
            // stored.
            double percent = result / denominator;
            percent = percent * convertTo;

            evaluation.results = Convert.ToInt32(percent);
            db.SaveChanges();
        }




        public ActionResult QUIZFS()
        {
            return View(db.QUIZFS.ToList());
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult AddQUIZFS(QUIZF sn)
        {
            // Inputs t1, t2 and t3 overwrite whatever the model binder put into sn.
            sn.Question = Request["t1"];
            sn.Ans = Request["t2"];
            sn.status = Request["t3"];

            db.QUIZFS.Add(sn);
            db.SaveChanges();

            return RedirectToAction("QUIZFS");
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult DeleteQUIZFS(int id)
        {
            var s = db.QUIZFS.First(x => x.Id == id);
            db.QUIZFS.Remove(s);
            db.SaveChanges();

            return RedirectToAction("QUIZFS");
        }

        public ActionResult UpdateQUIZFS(int id)
        {
            var s = db.QUIZFS.First(x => x.Id == id);
            return View(s);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult UpdateQQUIZFS(QUIZF ss)
        {
            var s = db.QUIZFS.First(x => x.Id == ss.Id);
            s.Question = ss.Question;
            s.Ans = ss.Ans;
            s.status = ss.status;

            db.SaveChanges();
            return RedirectToAction("QUIZFS");
        }
    }
}
