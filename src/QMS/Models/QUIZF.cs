/*
 * Represents one quiz question with its answer and status, all strings. TeacherController lists,
 * adds, edits and deletes these rows through the QUIZFS set.
 */
namespace QMS.Models
{
    public class QUIZF
    {
        private int Id_Value;
        private string Question_Value;
        private string Ans_Value;
        private string status_Value;

        /// <summary>
        /// TeacherController finds a row by Id to edit or delete it. Editing copies only the other
        /// three properties.
        /// </summary>
        public int Id {
            get
            {
                return Id_Value;
            }

            set
            {
                Id_Value = value;
            }
        }

        public string Question {
            get
            {
                return Question_Value;
            }

            set
            {
                Question_Value = value;
            }
        }

        public string Ans {
            get
            {
                return Ans_Value;
            }

            set
            {
                Ans_Value = value;
            }
        }

        public string status {
            get
            {
                return status_Value;
            }

            set
            {
                status_Value = value;
            }
        }
    }
}
