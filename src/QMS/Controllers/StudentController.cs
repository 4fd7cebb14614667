/*
 * Lets a student rate a teacher and view quiz rows. EvaluationResult saves the ten-answer form
 * with the picked teacher and the session's stdId, then UpdateEvaluation reloads that row and
 * stores a score.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using QMS.Models;


namespace QMS.Controllers
{
    [Role(Roles = "student")]
    public class StudentController : Controller
    {
        // GET: Student
        Database1Entities db = new Database1Entities();
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult EvaluateTeacher()
        {
            // Only users with role teacher appear in the picker; the view's model is the student
            // question set.
            var tchrs = db.Users.Where(x => x.Role.Equals("teacher")).ToList();
            ViewBag.tchrz = tchrs;
            return View(db.QFStudents.ToList());
        }

        public ActionResult Quiz()
        {
            return View(db.QUIZFS.ToList());

        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult EvaluationResult(TchrEvalByStd tstd)
        {
            // Same "id,name" picker format as the head evaluation; a value without a comma throws.
            string[] tchr = Request["tchrList"].Split(',');
            tstd.Teacher_Id = Convert.ToInt32(tchr[0]);
            tstd.Teacher_Name = tchr[1];
            tstd.Std_Id=Convert.ToInt32(Session["stdId"]);
            db.TchrEvalByStds.Add(tstd);
            db.SaveChanges();
            UpdateEvaluation(tstd.Id);
            return  RedirectToAction("Index", "Student");
        }
        public void UpdateEvaluation(int id)
        {
            int total = 1000;
            int per = 100;

            var tstd = db.TchrEvalByStds.Where(x => x.Id.Equals(id)).ToList().Find(x => x.Id.Equals(id));
            int sum = Convert.ToInt32(tstd.ans1) + Convert.ToInt32(tstd.ans2) + Convert.ToInt32(tstd.ans3) +
                      Convert.ToInt32(tstd.ans4) + Convert.ToInt32(tstd.ans5) + Convert.ToInt32(tstd.ans6) +
                      Convert.ToInt32(tstd.ans7) + Convert.ToInt32(tstd.ans8) + Convert.ToInt32(tstd.ans9) +
                      Convert.ToInt32(tstd.ans10);
            // Score is sum/1000*100, one tenth of the ten answers' sum: ten answers of 5 sum to 50
            // and give 5. A null answer converts to 0.
            double p = (double)sum / total;
            p = p * per;
            tstd.results =Convert.ToInt32(p);
            db.SaveChanges();
        }
    }
}
