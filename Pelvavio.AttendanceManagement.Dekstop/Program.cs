using Pelvavio.AttendanceManagement.Dekstop.Forms.Common;
using Pelvavio.AttendanceManagement.Dekstop.Forms.Main;
using Pelvavio.AttendanceManagement.Dekstop.Migrations;
using Pelvavio.Company.Configuration.Entries;
using Pelvavio.DB;
using System;
using System.Data.Entity.Migrations;
using System.Windows.Forms;

namespace Pelvavio.AttendanceManagement.Dekstop
{
    static class Program
    {
        /// <summary>
        /// Brings the database schema up to date, seeds it once, reads the operation date and
        /// opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            new DbMigrator(new Configuration()).Update();
            using (var db = new DalvovanDBContext())
            {
                new Configuration().RunSeedIfNeeded(db);
            }
            GlobalParam.OperationDate = new SConfiguration().GetOprDate();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
