/*
 * Holds the Entity Framework 6 migration settings for DalvovanDBContext and a seeding routine that
 * callers run explicitly through RunSeedIfNeeded, since the standard Seed does nothing.
 * RunSeedIfNeeded first fills the date table from an Excel workbook next to the executable, then
 * adds any missing user-type/menu rights pairs. Each step compares against rows already stored and
 * saves only when it has something new. Date seeding logs its progress to a text file and catches
 * every exception, so its failures never reach the caller.
 */
using System.Data.Entity.Migrations;
using Pelvavio.DB;
using System.IO;
using Pelvavio.HumanResource.Entity;
using System.Linq;
using Pelvavio.AttendanceManagement.Dekstop.Extension;
using System.Data;
using System;
using System.Configuration;
namespace Pelvavio.AttendanceManagement.Dekstop.Migrations
{
    internal sealed class Configuration : DbMigrationsConfiguration<DalvovanDBContext>
    {
        public Configuration()
        {
            // Model changes with no explicit migration are applied automatically, and the next
            // setting lets those changes drop columns or tables even when data would be lost.
            AutomaticMigrationsEnabled = true;

            AutomaticMigrationDataLossAllowed = true;
          

            // Migration history rows are matched to this configuration by this key, so changing it
            // would make existing migrations look unapplied.
            ContextKey = "Pelvavio.DB.DalvovanDBContext";
        }

        /// <summary>
        /// Left empty, so updating the database inserts no data; seeding happens only through
        /// RunSeedIfNeeded.
        /// </summary>
        protected override void Seed(DalvovanDBContext context)
        {
        }

        /// <summary>
        /// Dates are seeded before rights, and each step saves separately, so a date import
        /// failure, which is caught and logged, does not stop the rights step.
        /// </summary>
        public void RunSeedIfNeeded(DalvovanDBContext context)
        {
            SeedDateTable(context);
            SeedUserGroupMenuRights(context);
        }

        private void SeedUserGroupMenuRights(DalvovanDBContext context)
        {

            // Each pair grants user type 1 one menu id; adding a pair here inserts it on the next
            // run, while removing one leaves the stored row in place.
            var MenuList = new[]
            {
                new { UserTypeId = 1, MenuId = 23  },
                new { UserTypeId = 1, MenuId = 4  },
                new { UserTypeId = 1, MenuId = 5  },
                new { UserTypeId = 1, MenuId = 6  },
                new { UserTypeId = 1, MenuId = 7  },
                new { UserTypeId = 1, MenuId = 8  },
                new { UserTypeId = 1, MenuId = 9  },
                new { UserTypeId = 1, MenuId = 10  },
                new { UserTypeId = 1, MenuId = 11  },
                new { UserTypeId = 1, MenuId = 12  },
                new { UserTypeId = 1, MenuId = 13  },
                new { UserTypeId = 1, MenuId = 14  },
                new { UserTypeId = 1, MenuId = 15  },
                new { UserTypeId = 1, MenuId = 16  },
                new { UserTypeId = 1, MenuId = 17  },
                new { UserTypeId = 1, MenuId = 18  },
                new { UserTypeId = 1, MenuId = 20  },
                new { UserTypeId = 1, MenuId = 21  },
                new { UserTypeId = 1, MenuId = 22  },
                new { UserTypeId = 1, MenuId = 0  },
                new { UserTypeId = 1, MenuId = 24  },
                new { UserTypeId = 1, MenuId = 25  },
            };

            // Only the two key columns are loaded, once, so each candidate is checked in memory
            // rather than with a query per pair.
            var existing = context.UserGroupMenuRight
                .Select(x => new { x.UserTypeId, x.MenuId })
                .ToList();

            bool changed = false;

            foreach (var item in MenuList)
            {
                // The existing list is not updated as rows are added, so a pair listed twice above
                // would be inserted twice.
                bool exists = existing.Any(e =>
                    e.UserTypeId == item.UserTypeId &&
                    e.MenuId == item.MenuId);

                if (!exists)
                {
                    context.UserGroupMenuRight.Add(new EUserGroupMenuRight
                    {
                        UserTypeId = item.UserTypeId,
                        MenuId = item.MenuId
                    });
                    changed = true;
                }
            }

            // When every pair already exists, the database is not called.
            if (changed)
                context.SaveChanges();
        }


        private void SeedDateTable(DalvovanDBContext context)
        {
            // Write a persistent log file so we can inspect results after the process exits
            var logDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
            if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);
            var logFile = Path.Combine(logDir, "SeedDateTable.txt");
            // Messages are appended with a local timestamp, so the file keeps growing across runs.
            Action<string> log = (msg) => File.AppendAllText(logFile, DateTime.Now + " " + msg + Environment.NewLine);

            try
            {
                // If any row exists the whole import is skipped, so a partly filled table is never
                // topped up.
                if (context.DateTable.Any())
                {
                    log("Skipped: DateTable already has rows.");
                    return;
                }

                var excelPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datetable.xlsx");
                log("BaseDirectory=" + AppDomain.CurrentDomain.BaseDirectory + " excelPath=" + excelPath + " exists=" + File.Exists(excelPath));
                if (!File.Exists(excelPath)) return;

                var dt = new DataTable().GenerateFromExcel(excelPath);
                log("Rows read from excel: " + dt.Rows.Count + " columns=" + string.Join(",", dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));

                var rows = new System.Collections.Generic.List<EDateTable>();
                foreach (DataRow row in dt.Rows)
                {
                    // Both columns must exist in the sheet; if either is missing this indexer
                    // throws, the error is logged below, and nothing is saved.
                    var engVal = row["EngDate"]?.ToString();
                    var nepVal = row["NepDate"]?.ToString();

                    if (string.IsNullOrEmpty(engVal) || string.IsNullOrEmpty(nepVal))
                        continue;

                    DateTime engDate;
                    // A numeric value is read as an OLE Automation date serial, so 43101 becomes 1
                    // January 2018; anything else is parsed as text in the current culture, and
                    // unparsable rows are dropped. The Nepali date is stored as the raw string.
                    if (double.TryParse(engVal, out double oa))
                        engDate = DateTime.FromOADate(oa);
                    else if (!DateTime.TryParse(engVal, out engDate))
                        continue;

                    rows.Add(new EDateTable
                    {
                        EngDate = engDate,
                        NepDate = nepVal
                    });
                }

                // One AddRange: Add would look for changes among all the rows added before it.
                context.DateTable.AddRange(rows);
                // If this save fails, the table stays empty, so the import is tried again on the
                // next run.
                context.SaveChanges();
                log("Inserted rows: " + rows.Count);
            }
            catch (Exception ex)
            {
                // The exception is only logged and never rethrown.
                log("ERROR: " + ex);
            }
        }
    }
}
