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
            tchrs.Remove(me);
            
            ViewBag.tchrz = tchrs;
            return View (db.QFTeachers.ToList());
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult EvalutateTeacher(TchrByTchrEvaluation tstd)
        {
            string ct =Request["tchrList"];
            string[] split_tct = ct.Split(',');
            tstd.TchrId_Evaluted =Convert.ToInt32(split_tct[0]);
            tstd.TchrName_Evaluated = Convert.ToString(split_tct[1]);
            tstd.TchrId_EvaluatedBy = Convert.ToInt32(Session["TchrId"]);
            tstd.TchrName_EvaluatedBy = Convert.ToString(Session["username"]);
            db.TchrByTchrEvaluations.Add(tstd);
            db.SaveChanges();
            int value = tstd.Id;
            UpdateEvaluation(value);
            return  RedirectToAction("Index", "Teacher");
        }
        public void UpdateEvaluation(int id)
        {
            int total = 1000;
            int per = 100;

            var tmpRows = db.TchrByTchrEvaluations.Where(x => x.Id.Equals(id)).ToList();
            var tstd = tmpRows.Find(x => x.Id.Equals(id));
            int sum = Convert.ToInt32(tstd.ans1) + Convert.ToInt32(tstd.ans2) + Convert.ToInt32(tstd.ans3) +
                      Convert.ToInt32(tstd.ans4) + Convert.ToInt32(tstd.ans5);
            double p = (double)sum / total;
            p = p * per;
            tstd.results = Convert.ToInt32(p);
            db.SaveChanges();
        }
        
     

       

    }
}
