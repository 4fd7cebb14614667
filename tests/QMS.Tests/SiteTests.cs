/*
 * Runs end-to-end checks against a live copy of the site over HTTP, acting as a browser through
 * one cookie-keeping HttpClient per test instance. The constructor logs in as admin and scrapes
 * the anti-forgery token; every form post then goes through Go, which adds that token and returns
 * the redirect path. LogIn reuses the same client, so each call switches which user the later
 * requests act as. A random tag is added to every name a test creates, so its rows can be found,
 * or shown absent, by plain substring checks against the rendered pages.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace QMS.Tests
{
    // Drives the site that run.sh serves at http://localhost:8080/, as a browser would.
    public class SiteTests
    {
        static readonly Uri Site = new Uri("http://localhost:8080/");
        /// <summary>
        /// With redirects off, a 302 reaches Go with its Location header intact; the handler's
        /// default cookie container keeps the session cookie between requests.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = Site };
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens; the first 8 make names unique per
        /// test instance, so checks match only this test's rows.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly string token;

        // Logs in as the admin that schema.sql adds, and keeps the anti-forgery token of the site's forms.
        public SiteTests()
        {
            LogIn("admin");
            // This needs the admin login first, since GetStringAsync throws on the 302 a role-less
            // session gets; if the hidden field is missing, the captured token is "".
            token = Regex.Match(Get("Admin/Newsalert"), "__RequestVerificationToken\" type=\"hidden\" value=\"(.*?)\"").Groups[1].Value;
        }

        string Get(string path)
        {
            // Blocks on the task; any non-2xx status, including a redirect to login, throws
            // instead of returning a page.
            return client.GetStringAsync(path).Result;
        }

        // Posts a form of name, value pairs, and returns where it redirects.
        string Go(string path, params string[] fields)
        {
            // Pairs names with values, e.g. ("a","1","b","2") gives {a=1, b=2}; an odd trailing
            // name is dropped by the integer division, and a repeated name makes ToDictionary
            // throw.
            var form = Enumerable.Range(0, fields.Length / 2).ToDictionary(i => fields[2 * i], i => fields[2 * i + 1]);
            form["__RequestVerificationToken"] = token;
            var response = client.PostAsync(path, new FormUrlEncodedContent(form)).Result;
            // Every post through Go must answer 302 Found, so a post that renders a page fails the
            // test here.
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            // Resolving against Site handles relative and absolute Location values alike;
            // AbsolutePath drops any query, giving for example "/Admin".
            return new Uri(Site, response.Headers.Location).AbsolutePath;
        }

        // The id in the first link to action that follows text on the page.
        string IdOf(string page, string text, string action)
        {
            // Without Singleline, ".*?" does not cross a newline, so the text and the link must
            // share a line; e.g. "ann1a2b3c4d ... UpdateUser/17" yields "17", and no match yields
            // "".
            return Regex.Match(Get(page), Regex.Escape(text) + ".*?" + action + "/(\\d+)", RegexOptions.IgnoreCase).Groups[1].Value;
        }

        string AddUser(string name, string role)
        {
            // The user list is searched for the user name, which the display name "Dr" + name +
            // tag also contains, so the first matching row's UpdateUser link gives the id.
            Go("Admin/AddUser", "Name", "Dr" + name + tag, "UserName", name + tag, "Pin", "1234", "Role", role);
            return IdOf("Admin/User", name + tag, "UpdateUser");
        }

        string LogIn(string name, string pin = "1234")
        {
            // The returned path is where the login sent this session, which the tests use as the
            // role's landing page.
            return Go("Home/Login", "UserName", name, "Pin", pin);
        }

        [Fact]
        public void NewsAlertPostedShowsOnHomePage()
        {
            Assert.Equal("/Admin/Newsalert", Go("Admin/NewsAdd", "t1", "News" + tag, "t2", "/news", "t3", "open", "t4", "detail"));
            var home = Get("/");
            Assert.Contains("News" + tag, home);
            Assert.Contains("<form method=\"post\" action=\"/Home/Login\">", home);
        }

        [Fact]
        public void DashboardShowsAlertsAndLinksToEachAdminPage()
        {
            Go("Admin/NewsAdd", "t1", "News" + tag);
            var page = Get("Admin/Index");
            Assert.Contains("News" + tag, page);
            foreach (var admin in new[] { "Newsalert", "User", "QfStudent", "QFTeacher", "TchrTotchr", "StDToTchr" })
                Assert.Contains("href=\"/Admin/" + admin + "\"", page);
        }

        [Fact]
        public void NewsAlertIsAddedEditedAndDeleted()
        {
            Go("Admin/NewsAdd", "t1", "News" + tag, "t2", "/news", "t3", "open", "t4", "detail");
            var id = IdOf("Admin/Newsalert", "News" + tag + " | /news | open | detail", "NewsUpdate");
            Assert.Contains("value=\"News" + tag + "\"", Get("Admin/NewsUpdate/" + id));
            // The edit form posts to NNewsUpdate, not to the NewsUpdate page read above, and the
            // list shows the fields joined by " | ".
            Assert.Equal("/Admin/Newsalert", Go("Admin/NNewsUpdate", "Id", id, "News", "Edited" + tag, "Link", "/edited", "Status", "closed", "detail", "more"));
            Assert.Contains("Edited" + tag + " | /edited | closed | more", Get("Admin/Newsalert"));
            Go("Admin/NewsDelete/" + id);
            Assert.DoesNotContain("Edited" + tag, Get("Admin/Newsalert"));
        }

        [Fact]
        public void UserIsAddedEditedAndDeleted()
        {
            var id = AddUser("ann", "student");
            var form = Get("Admin/UpdateUser/" + id);
            Assert.Contains("value=\"ann" + tag + "\"", form);
            var pin = Regex.Match(form, "name=\"Pin\" type=\"text\" value=\"(.*?)\"").Groups[1].Value;
            // The edit form shows a pin value other than the 1234 typed at creation; posting that
            // value back still lets the user log in with 1234 below.
            Assert.NotEqual("1234", pin);
            Assert.Equal("/Admin/User", Go("Admin/UpdateUUser", "Id", id, "Name", "Ann", "UserName", "bob" + tag, "Pin", pin, "Email", "b@school",
                "Phone", "555", "Address", "Hill", "Status", "on", "Role", "teacher", "gender", "m"));
            Assert.Contains("Ann | bob" + tag + " | " + pin + " | b@school | 555 | Hill | on | teacher | m", Get("Admin/User"));
            Assert.Equal("/Teacher", LogIn("bob" + tag));
            LogIn("admin");
            // A GET, and a POST without the anti-forgery token, must both leave the user in place;
            // only the tokened post through Go deletes it.
            client.GetAsync("Admin/DeleteUser/" + id).Wait();
            client.PostAsync("Admin/DeleteUser/" + id, null).Wait();
            Assert.Contains("bob" + tag, Get("Admin/User"));
            Go("Admin/DeleteUser/" + id);
            Assert.DoesNotContain("bob" + tag, Get("Admin/User"));
        }

        [Theory]
        [InlineData("Admin", "QfStudent", "QFStudent")]
        [InlineData("Admin", "QFTeacher", "QFTeacher")]
        [InlineData("Teacher", "QUIZFS", "QUIZFS")]
        public void QuestionIsAddedEditedAndDeleted(string controller, string list, string item)
        {
            var page = controller + "/" + list;
            // Teacher questions need a teacher session, while admin lists use the constructor's
            // admin login.
            if (controller == "Teacher")
            {
                AddUser("quiz", "teacher");
                LogIn("quiz" + tag);
            }
            // Routes use the item spelling and the redirect uses the list spelling, which differ
            // in case for QfStudent and QFStudent.
            Assert.Equal("/" + page, Go(controller + "/Add" + item, "t1", "Why" + tag, "t2", "1-100", "t3", "on"));
            var id = IdOf(page, "Why" + tag + " | 1-100 | on", "Update" + item);
            Assert.Contains("value=\"Why" + tag + "\"", Get(controller + "/Update" + item + "/" + id));
            Go(controller + "/UpdateQ" + item, "Id", id, "Question", "How" + tag, "Ans", "1-10", "status", "off");
            Assert.Contains("How" + tag + " | 1-10 | off", Get(page));
            Go(controller + "/Delete" + item + "/" + id);
            Assert.DoesNotContain("How" + tag, Get(page));
        }

        [Fact]
        public void StudentReadsTheTeachersQuiz()
        {
            AddUser("teacher", "teacher");
            AddUser("student", "student");
            LogIn("teacher" + tag);
            Go("Teacher/AddQUIZFS", "t1", "Quiz" + tag, "t2", "42", "t3", "on");
            LogIn("student" + tag);
            Assert.Contains("Quiz" + tag + " | 42 | on", Get("Student/Quiz"));
        }

        [Fact]
        public void LoginTakesEachRoleToItsPageAndAnyoneElseHome()
        {
            foreach (var role in new[] { "admin", "teacher", "student", "head" })
                AddUser(role, role);
            Assert.Equal("/Admin", LogIn("admin" + tag));
            Assert.Equal("/Teacher", LogIn("teacher" + tag));
            Assert.Equal("/Student", LogIn("student" + tag));
            Assert.Equal("/Khead", LogIn("head" + tag));
            // An unknown user, a wrong pin and empty credentials all land on "/", as any role
            // outside the four does.
            Assert.Equal("/", LogIn("nobody" + tag));
            Assert.Equal("/", LogIn("admin" + tag, "4321"));
            Assert.Equal("/", LogIn("", ""));
        }

        [Theory]
        [InlineData("Student", "student", "EvaluateTeacher", "Quiz")]
        [InlineData("Teacher", "teacher", "EvaluateTeacher", "QUIZFS")]
        [InlineData("Khead", "head", "EvaluateTeacher")]
        public void RolePageLinksToItsJobs(string controller, string role, params string[] jobs)
        {
            AddUser(role, role);
            LogIn(role + tag);
            var page = Get(controller + "/Index");
            foreach (var job in jobs)
                Assert.Contains("href=\"/" + controller + "/" + job + "\"", page);
        }

        [Fact]
        public void StudentEvaluationIsReportedWithItsResult()
        {
            Go("Admin/AddQfStudent", "t1", "Fair" + tag, "t2", "0-100", "t3", "on");
            var teacher = AddUser("teacher", "teacher");
            var student = AddUser("student", "student");
            LogIn("student" + tag);
            // The teacher dropdown's option value is the teacher's id, a comma, then the display
            // name.
            var choice = teacher + ",Drteacher" + tag;
            var page = Get("Student/EvaluateTeacher");
            Assert.Contains("Fair" + tag, page);
            Assert.Contains("value=\"" + choice + "\"", page);
            var answers = Enumerable.Range(1, 10).SelectMany(i => new[] { "ans" + i, (i * 10).ToString() });
            Assert.Equal("/Student", Go("Student/EvaluationResult", new[] { "tchrList", choice }.Concat(answers).ToArray()));
            LogIn("admin");
            // The final 55 is the sum of the ten answers, 550, divided by 10.
            Assert.Contains("Drteacher" + tag + " | " + student + " | 10 | 20 | 30 | 40 | 50 | 60 | 70 | 80 | 90 | 100 | 55", Get("Admin/StDToTchr"));
        }

        [Theory]
        [InlineData("teacher", "Teacher")]
        [InlineData("head", "Khead")]
        public void PeerEvaluationLeavesOutTheEvaluatorAndIsReported(string role, string controller)
        {
            Go("Admin/AddQFTeacher", "t1", "Peer" + tag, "t2", "0-100", "t3", "on");
            AddUser("me", role);
            // The peer's dropdown value joins its id and display name, as for the student
            // evaluation.
            var peer = AddUser("peer", role) + ",Drpeer" + tag;
            LogIn("me" + tag);
            var page = Get(controller + "/EvaluateTeacher");
            Assert.Contains("Peer" + tag, page);
            Assert.Contains("value=\"" + peer + "\"", page);
            Assert.DoesNotContain("Drme" + tag, page);
            // Both the teacher and the head evaluation post to EvalutateTeacher and redirect to
            // /Teacher.
            Assert.Equal("/Teacher", Go(controller + "/EvalutateTeacher", "tchrList", peer, "ans1", "10", "ans2", "20", "ans3", "30", "ans4", "40", "ans5", "50"));
            LogIn("admin");
            // The final 15 is the sum of the five answers, 150, divided by 10, the same divisor
            // that gives 55 for the student report's ten answers.
            Assert.Contains("Drpeer" + tag + " | me" + tag + " | 10 | 20 | 30 | 40 | 50 | 15", Get("Admin/TchrTotchr"));
        }

        [Fact]
        public void JobsTurnAwayAnyoneWithoutTheirRole()
        {
            // A fresh client holds no session cookie, so every role page must redirect.
            var visitor = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = Site };
            foreach (var page in new[] { "Admin/User", "Teacher/QUIZFS", "Khead/EvaluateTeacher", "Student/Quiz" })
                Assert.Equal(HttpStatusCode.Found, visitor.GetAsync(page).Result.StatusCode);
            AddUser("student", "student");
            LogIn("student" + tag);
            Assert.Equal("/", Go("Admin/AddUser", "Name", "Eve" + tag, "UserName", "eve" + tag, "Role", "admin"));
            Assert.Equal("/", Go("Teacher/AddQUIZFS", "t1", "Eve" + tag));
            // The refused AddUser post created no eve account, so her login lands on "/".
            Assert.Equal("/", LogIn("eve" + tag, ""));
        }
    }
}
