using Pelvavio.AttendanceManagement.Dekstop.Migrations;
using Pelvavio.DB;
using System.Data.Entity.Migrations;
using System.Linq;
using Xunit;

namespace Pelvavio.Tests
{
    public class MigrationTests : DatabaseTest
    {
        [Fact]
        public void MigrationsCreateTheWholeSchemaAndTheSeedRunsOnce()
        {
            var migrator = new DbMigrator(new Configuration());
            Assert.Empty(migrator.GetPendingMigrations());
            Assert.Equal(new[] { "201612161022501_InitialCreate", "201612261211514_shiftchanges" }, migrator.GetDatabaseMigrations().Where(m => !m.Contains("AutomaticMigration")).OrderBy(m => m));
            migrator.Update();
            using (var db = new DalvovanDBContext())
            {
                Assert.Equal(36525, db.DateTable.Count());
                Assert.Equal(22, db.UserGroupMenuRight.Count());
                Assert.Equal(0, db.WeeklyRoster.Count() + db.PayrollAddtionalAllowance.Count() + db.SMSCredential.Count() + db.FingerPrint.Count(x => x.Machine == null));
                new Configuration().RunSeedIfNeeded(db);
                Assert.Equal(36525, db.DateTable.Count());
                Assert.Equal(22, db.UserGroupMenuRight.Count());
            }
        }
    }
}
