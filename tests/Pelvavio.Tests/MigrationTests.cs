/*
 * Checks the Entity Framework migrations of the desktop project. The test database must carry
 * exactly the two named migrations besides automatic ones, and the seed must fill its tables once
 * and leave them unchanged when run again. The second test reads the operations the first
 * migration queues without running them. It checks that its Up and Down agree on stored procedures
 * and that one column is sized wide enough.
 */
using Pelvavio.AttendanceManagement.Dekstop.Migrations;
using Pelvavio.DB;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Model;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Pelvavio.Tests
{
    public class MigrationTests : DatabaseTest
    {
        [Fact]
        public void MigrationsCreateTheWholeSchemaAndTheSeedRunsOnce()
        {
            var migrator = new DbMigrator(new Configuration());
            // Nothing may be pending, so the explicit Update below has no migration left to apply.
            Assert.Empty(migrator.GetPendingMigrations());
            Assert.Equal(new[] { "201612161022501_InitialCreate", "201612261211514_shiftchanges" }, migrator.GetDatabaseMigrations().Where(m => !m.Contains("AutomaticMigration")).OrderBy(m => m));
            migrator.Update();
            using (var db = new DalvovanDBContext())
            {
                // Seeded tables must hold their fixed row counts, and the tables listed next must
                // still be empty after seeding.
                Assert.Equal(36525, db.DateTable.Count());
                Assert.Equal(22, db.UserGroupMenuRight.Count());
                Assert.Equal(0, db.WeeklyRoster.Count() + db.PayrollAddtionalAllowance.Count() + db.SMSCredential.Count() + db.FingerPrint.Count(x => x.Machine == null));
                // Running the seed a second time must not add rows: both counts stay the same.
                new Configuration().RunSeedIfNeeded(db);
                Assert.Equal(36525, db.DateTable.Count());
                Assert.Equal(22, db.UserGroupMenuRight.Count());
            }
        }

        /// <summary>What SQL Server would run: the stand-in skips procedures and enforces no lengths.</summary>
        [Fact]
        public void InitialCreateDownDropsTheProceduresUpCreatesAndTheServerIpColumnHoldsADottedAddress()
        {
            // Builds a fresh InitialCreate for each call and reads DbMigration's non-public
            // Operations property by reflection. This yields the operations Up or Down queues
            // without executing any SQL. The fresh instance keeps Up's operations out of Down's
            // list.
            Func<Action<DbMigration>, List<MigrationOperation>> operations = run =>
            {
                var migration = new InitialCreate();
                run(migration);
                return ((IEnumerable<MigrationOperation>)typeof(DbMigration).GetProperty("Operations", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(migration)).ToList();
            };
            var up = operations(m => m.Up());
            Assert.Equal(12, up.OfType<CreateProcedureOperation>().Count());
            // Down must drop exactly the procedures Up creates, compared as sorted name lists.
            Assert.Equal(up.OfType<CreateProcedureOperation>().Select(p => p.Name).OrderBy(n => n), operations(m => m.Down()).OfType<DropProcedureOperation>().Select(p => p.Name).OrderBy(n => n));
            // The ServerIP column's maximum length must be at least the length of a full
            // dotted-quad address string.
            Assert.InRange(up.OfType<CreateTableOperation>().Single(t => t.Name == "dbo.DevicesMaster").Columns.Single(c => c.Name == "ServerIP").MaxLength.Value, "192.168.100.200".Length, int.MaxValue);
        }
    }
}
