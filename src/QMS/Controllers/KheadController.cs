/*
 * Lets a head evaluate another head with the teacher question set. The GET lists every head except
 * the signed-in one. The POST stores the evaluation with ids and names taken from the picker and
 * the session, then UpdateEvaluation reloads the saved row and writes its score.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using QMS.Models;

namespace QMS.Controllers
{
    [Role(Roles = "head")]
    public class KheadController : Controller
    {
        Database1Entities db = new Database1Entities();
        public ActionResult Index()
        {
            return View();
        }



        public ActionResult EvaluateTeacher()
        {
            var id = Convert.ToInt32(Session["TchrId"]);
            var tchrs = db.Users.Where(x => x.Role.Equals("head")).ToList();
            var me = tchrs.Find(x => x.Id.Equals(id));
            // If Find returned null, Remove changes nothing and every head is listed.
            tchrs.Remove(me);
            
            ViewBag.tchrz = tchrs;
            return View (db.QFTeachers.ToList());
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult EvalutateTeacher(TchrByTchrEvaluation evaluation)
        {
            // tchrList is expected as "id,name"; a value without a comma throws
            // IndexOutOfRangeException at tchr[1].
            string[] tchr = Request["tchrList"].Split(',');
            evaluation.TchrId_Evaluted = Convert.ToInt32(tchr[0]);
            evaluation.TchrName_Evaluated = tchr[1];
            evaluation.TchrId_EvaluatedBy = Convert.ToInt32(Session["TchrId"]);
            evaluation.TchrName_EvaluatedBy = Convert.ToString(Session["username"]);
            db.TchrByTchrEvaluations.Add(evaluation);
            db.SaveChanges();
            // Runs after SaveChanges so the new row already has its Id.
            UpdateEvaluation(evaluation.Id);
            return  RedirectToAction("Index", "Teacher");
        }
        public void UpdateEvaluation(int id)
        {
            int total = 1000;
            int per = 100;

            var evaluation = db.TchrByTchrEvaluations.Where(x => x.Id.Equals(id)).ToList().Find(x => x.Id.Equals(id));
            int sum = Convert.ToInt32(evaluation.ans1) + Convert.ToInt32(evaluation.ans2) + Convert.ToInt32(evaluation.ans3) +
                      Convert.ToInt32(evaluation.ans4) + Convert.ToInt32(evaluation.ans5);
            // Score is sum/1000*100, one tenth of the five answers' sum: answers 5,4,3,5,3 give
            // 20, then 0.02*100 = 2; Convert.ToInt32 rounds halves to even, so a sum of 25 gives
            // 2.
            double p = (double)sum / total;
            p = p * per;
            evaluation.results = Convert.ToInt32(p);
            db.SaveChanges();
        }
        
     

       

    }
}
