/*
 * Records one teacher's rating of another: who was rated, who rated, five numeric answers and a
 * results score. TeacherController fills in the ids and names from the form and the session, saves
 * the row, then sets results to the answer sum divided by 10, rounded. All ids and answers are
 * nullable, so a row can be stored before results is computed.
 */
namespace QMS.Models
{
    public class TchrByTchrEvaluation
    {
        private int Id_Value;
        /// <summary>
        /// TchrId_Evaluted and TchrName_Evaluated both come from the single tchrList field, split
        /// at its comma.
        /// </summary>
        private int? TchrId_Evaluted_Value;
        private string TchrName_Evaluated_Value;
        /// <summary>
        /// The EvaluatedBy pair comes from the session keys TchrId and username, not from the
        /// posted form.
        /// </summary>
        private int? TchrId_EvaluatedBy_Value;
        private string TchrName_EvaluatedBy_Value;
        /// <summary>
        /// A null answer counts as 0 when results is computed.
        /// </summary>
        private int? ans1_Value;
        private int? ans2_Value;
        private int? ans3_Value;
        private int? ans4_Value;
        private int? ans5_Value;
        /// <summary>
        /// results stays null until UpdateEvaluation runs. Answers summing to 50 store 5.
        /// </summary>
        private int? results_Value;

        /// <summary>
        /// Id is read back after SaveChanges so the row can be reloaded for scoring.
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
        public int? TchrId_Evaluted {
            get
            {
                return TchrId_Evaluted_Value;
            }
            set
            {
                TchrId_Evaluted_Value = value;
            }
        }
        public string TchrName_Evaluated {
            get
            {
                return TchrName_Evaluated_Value;
            }
            set
            {
                TchrName_Evaluated_Value = value;
            }
        }
        public int? TchrId_EvaluatedBy {
            get
            {
                return TchrId_EvaluatedBy_Value;
            }
            set
            {
                TchrId_EvaluatedBy_Value = value;
            }
        }
        public string TchrName_EvaluatedBy {
            get
            {
                return TchrName_EvaluatedBy_Value;
            }
            set
            {
                TchrName_EvaluatedBy_Value = value;
            }
        }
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
