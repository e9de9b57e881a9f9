using Pelvavio.AttendanceManagement.Dekstop.Migrations;
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pelvavio.Tests
{
    /// <summary>
    /// Gives each test its own SQLite file (the connection string reads |DataDirectory|), copied from
    /// one that the program's own Configuration migrated and seeded once, as Program.Main does.
    /// </summary>
    public static class TestDatabase
    {
        static readonly string Template = Create();

        static string Create()
        {
            string dir = NewDirectory();
            new DbMigrator(new Configuration()).Update();
            using (var db = new DalvovanDBContext())
            {
                new Configuration().RunSeedIfNeeded(db);
            }
            return Path.Combine(dir, "Pelvavio.db");
        }

        public static string NewDirectory()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pelvavio-tests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            return dir;
        }

        public static void Fresh()
        {
            string template = Template;
            File.Copy(template, Path.Combine(NewDirectory(), "Pelvavio.db"));
        }
    }

    /// <summary>Base of tests that need a database: each test (a new instance) starts on a fresh copy.</summary>
    public abstract class DatabaseTest
    {
        protected DatabaseTest()
        {
            TestDatabase.Fresh();
        }

        /// <summary>Stores the rows through one context.</summary>
        protected static void Save(params object[] rows)
        {
            using (var db = new DalvovanDBContext())
            {
                foreach (var row in rows)
                {
                    db.Set(row.GetType()).Add(row);
                }
                db.SaveChanges();
            }
        }

        /// <summary>Stores one entity and returns it with its key.</summary>
        protected static T Save<T>(T entity) where T : class
        {
            Save(new object[] { entity });
            return entity;
        }

        protected static EEmployee Emp(int deviceCode)
        {
            return Save(new EEmployee { Code = "E" + deviceCode, Name = "Emp" + deviceCode, DeviceCode = deviceCode });
        }

        /// <summary>
        /// A grade group in a new section, department and company, all named name; the codes are "G", "S"
        /// and "D" followed by name. Not stored.
        /// </summary>
        protected static EGradeGroup Grade(string name)
        {
            return new EGradeGroup { Code = "G" + name, Name = name, Section = new ESection { Code = "S" + name, Name = name, Department = new EDepartment { Code = "D" + name, Name = name, Company = new ECompany { Name = name } } } };
        }

        /// <summary>The punch logs in the order they were stored.</summary>
        protected static List<EGLogData> Logs()
        {
            using (var db = new DalvovanDBContext())
            {
                return db.GLogData.OrderBy(x => x.Id).ToList();
            }
        }
    }
}
