/*
 * Defines the Entity Framework context, which exposes each table as a DbSet and takes its mapping
 * from the Database1Entities connection string.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace QMS.Models
{
    public class Database1Entities : DbContext
    {
        public Database1Entities()
            : base("name=Database1Entities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Code First would build the model in this method, so throwing here makes any such
            // attempt fail instead of inferring a schema.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<NewsAlert> NewsAlerts { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<QFStudent> QFStudents { get; set; }
        public virtual DbSet<QFTeacher> QFTeachers { get; set; }
        public virtual DbSet<QUIZF> QUIZFS { get; set; }
        public virtual DbSet<TchrEvalByStd> TchrEvalByStds { get; set; }
        public virtual DbSet<TchrByTchrEvaluation> TchrByTchrEvaluations { get; set; }
    }
}
