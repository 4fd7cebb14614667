/*
 * Holds one student's rating of a teacher in the TchrEvalByStds set: the teacher's id and name,
 * the student's id, ten numeric answers and a results value. Each property reads and writes its
 * private field with no checks. Every field except Id is nullable, so partly filled rows can be
 * stored.
 */
namespace QMS.Models
{
    public class TchrEvalByStd
    {
        private int Id_Value;
        /// <summary>
        /// Teacher_Id and Std_Id are plain nullable numbers, not navigation properties, so nothing
        /// in this class ties them to a User row.
        /// </summary>
        private int? Teacher_Id_Value;
        /// <summary>
        /// Teacher_Name is stored on the row itself instead of being looked up from Users by
        /// Teacher_Id.
        /// </summary>
        private string Teacher_Name_Value;
        private int? Std_Id_Value;
        /// <summary>
        /// ans1 to ans10 are independent nullable values, and the type enforces no range on them.
        /// </summary>
        private int? ans1_Value;
        private int? ans2_Value;
        private int? ans3_Value;
        private int? ans4_Value;
        private int? ans5_Value;
        private int? ans6_Value;
        private int? ans7_Value;
        private int? ans8_Value;
        private int? ans9_Value;
        private int? ans10_Value;
        /// <summary>
        /// results is a plain stored value, and this class computes nothing from the ten answers.
        /// </summary>
        private int? results_Value;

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
        public int? Teacher_Id {
            get
            {
                return Teacher_Id_Value;
            }
            set
            {
                Teacher_Id_Value = value;
            }
        }
        public string Teacher_Name {
            get
            {
                return Teacher_Name_Value;
            }
            set
            {
                Teacher_Name_Value = value;
            }
        }
        /// <summary>
        /// Std_Id has no matching name field, unlike Teacher_Id.
        /// </summary>
        public int? Std_Id {
            get
            {
                return Std_Id_Value;
            }
            set
            {
                Std_Id_Value = value;
            }
        }
        /// <summary>
        /// Setting ans1 to null and reading it back returns null, because no default replaces a
        /// missing answer.
        /// </summary>
        public int? ans1 {
            get
            {
                return ans1_Value;
            }
            set
            {
                ans1_Value = value;
            }
        }
        public int? ans2 {
            get
            {
                return ans2_Value;
            }
            set
            {
                ans2_Value = value;
            }
        }
        public int? ans3 {
            get
            {
                return ans3_Value;
            }
            set
            {
                ans3_Value = value;
            }
        }
        public int? ans4 {
            get
            {
                return ans4_Value;
            }
            set
            {
                ans4_Value = value;
            }
        }
        public int? ans5 {
            get
            {
                return ans5_Value;
            }
            set
            {
                ans5_Value = value;
            }
        }
        public int? ans6 {
            get
            {
                return ans6_Value;
            }
            set
            {
                ans6_Value = value;
            }
        }
        public int? ans7 {
            get
            {
                return ans7_Value;
            }
            set
            {
                ans7_Value = value;
            }
        }
        public int? ans8 {
            get
            {
                return ans8_Value;
            }
            set
            {
                ans8_Value = value;
            }
        }
        public int? ans9 {
            get
            {
                return ans9_Value;
            }
            set
            {
                ans9_Value = value;
            }
        }
        public int? ans10 {
            get
            {
                return ans10_Value;
            }
            set
            {
                ans10_Value = value;
            }
        }
        public int? results {
            get
            {
                return results_Value;
            }
            set
            {
                results_Value = value;
            }
        }
    }
}
