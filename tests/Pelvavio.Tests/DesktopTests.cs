/*
 * Reaches into the Employee screen's private controls by field name through reflection, so
 * renaming a designer field breaks these tests at run time rather than at compile time. Open sets
 * the global calendar mode before it builds MainForm, so the screen shows dates in that mode.
 * Click starts a timer before the blocking click, so dialogs the handler shows are answered from
 * inside their own modal loops. Results are checked on screen through the grid and in the database
 * through fresh contexts.
 */
using Pelvavio.AttendanceManagement.Dekstop.Forms.Common;
using Pelvavio.AttendanceManagement.Dekstop.Forms.Main;
using Pelvavio.AttendanceManagement.Dekstop.Forms.Users;
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Pelvavio.Tests
{
    /// <summary>
    /// Drives the desktop program under Xvfb: the main window, its Employee screen and the handlers its
    /// controls are wired to. A timer answers the modal dialogs (message boxes with OK, file dialogs with
    /// a typed file name) and collects the message texts.
    /// </summary>
    public class DesktopTests : DatabaseTest, IDisposable
    {
        /// <summary>
        /// Set by Open or by the start test; Dispose closes it so no window outlives its test.
        /// </summary>
        MainForm main;
        /// <summary>
        /// Employee screen hosted in main, whose private fields Get reads.
        /// </summary>
        Employee screen;

        public void Dispose()
        {
            // Tests that never open a window leave main null.
            if (main != null)
            {
                main.Dispose();
            }
        }

        /// <summary>
        /// Walks up the base types because GetField with NonPublic does not return private fields
        /// declared on a base class; a name that no type has ends in a NullReferenceException once
        /// BaseType runs out.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            var type = owner.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        T Get<T>(string name)
        {
            return Field<T>(screen, name);
        }

        /// <summary>
        /// Sets Text as a paste would; TextChanged handlers run, but key events do not.
        /// </summary>
        void Type(string name, string text)
        {
            Get<Control>(name).Text = text;
        }

        /// <summary>
        /// Index -1 clears the selection, which the validation test uses to empty a required combo.
        /// </summary>
        void Pick(string name, int index)
        {
            Get<ComboBox>(name).SelectedIndex = index;
        }

        /// <summary>
        /// Returns the text of every message box shown while the click ran, in order; when fileName
        /// is given, it is typed into the file dialog that opens.
        /// </summary>
        List<string> Click(string name, string fileName = null)
        {
            var shown = new List<string>();
            if (fileName != null)
            {
                // Mono's file dialog opens in the folder it remembers (~/.mono/mwf_config) and hangs when
                // that folder is gone, e.g. a deleted earlier test folder: point it at this test's folder.
                System.Type.GetType("System.Windows.Forms.MWFConfig, System.Windows.Forms").GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", Path.GetDirectoryName(fileName) });
            }
            // A 20 ms Windows Forms timer keeps ticking inside any modal loop the click starts,
            // because that loop still pumps messages.
            using (var timer = new Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    // Takes only modal forms not yet answered: a form whose DialogResult was set
                    // stays open until its loop notices, and it must not be handled twice.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
                    {
                        // DialogForm is the form behind Mono's file dialogs; its owner field leads
                        // to the FileDialog, whose private name box is filled and whose Open/Save
                        // button is pressed.
                        if (form.GetType().Name == "DialogForm")
                        {
                            var dialog = Field<FileDialog>(form, "owner");
                            Field<ComboBox>(dialog, "fileNameComboBox").Text = fileName;
                            Field<Button>(dialog, "openSaveButton").PerformClick();
                        }
                        else
                        {
                            // Any other modal form is treated as a message box, and its text is
                            // read from the field msgbox_text.
                            shown.Add(Field<string>(form, "msgbox_text"));
                            form.DialogResult = DialogResult.OK;
                        }
                    }
                };
                // Started before the click, because PerformClick returns only after the handler
                // and every dialog it shows have finished.
                timer.Start();
                var item = Get<object>(name);
                // ToolStripItem and Button share no type carrying PerformClick, so each is cast by
                // its kind.
                if (item is ToolStripItem)
                {
                    ((ToolStripItem)item).PerformClick();
                }
                else
                {
                    ((Button)item).PerformClick();
                }
            }
            // The timer was disposed when the using block ended, so no later tick answers the
            // dialogs of another step.
            return shown;
        }

        /// <summary>
        /// Sets the calendar mode before the window exists, then opens the Employee screen through
        /// its tile, as a user would.
        /// </summary>
        void Open(OperationDate mode)
        {
            GlobalParam.OperationDate = mode;
            main = new MainForm();
            main.Show();
            main.EmployeeTile.PerformClick();
            screen = main.EmployeeScreen;
        }

        /// <summary>
        /// Reads a column's shown values as strings, finding the column by its designer name: the
        /// camel-cased property name followed by DataGridViewTextBoxColumn.
        /// </summary>
        string[] Grid(string column)
        {
            return Get<DataGridView>("EmployeeGridView").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column + "DataGridViewTextBoxColumn"].Value)).ToArray();
        }

        /// <summary>
        /// Moving CurrentCell makes that row the current one the edit and search handlers read;
        /// cell 2 is used because cell 1 is the check box.
        /// </summary>
        void SelectRow(int index)
        {
            var grid = Get<DataGridView>("EmployeeGridView");
            grid.CurrentCell = grid.Rows[index].Cells[2];
        }

        /// <summary>
        /// Each shift's Code is the first letter of its name, so an empty name would throw; the ids
        /// come back after Save in the order the names were given.
        /// </summary>
        static int[] Shifts(params string[] names)
        {
            var shifts = names.Select(n => new EShift { Code = n.Substring(0, 1), Name = n }).ToArray();
            Save((object[])shifts);
            return shifts.Select(s => s.Id).ToArray();
        }

        /// <summary>
        /// shifts holds ShiftId and AfterDays pairs in saved order, and offDays holds the OffDayId
        /// values of rows with AfterDays 0. The count check covers every employee's weekly-off
        /// rows, so it holds only when this employee is the only one with such rows.
        /// </summary>
        static void AssertRows(int employeeId, int[][] shifts, int[] offDays)
        {
            using (var db = new DalvovanDBContext())
            {
                Assert.Equal(shifts.Select(s => s[0] + ":" + s[1]), db.EmployeeShitList.Where(x => x.EmployeeId == employeeId).OrderBy(x => x.Id).ToList().Select(x => x.ShiftId + ":" + x.AfterDays));
                Assert.Equal(offDays, db.EmployeeWOList.Where(x => x.EmployeeId == employeeId && x.AfterDays == 0).OrderBy(x => x.Id).Select(x => x.OffDayId));
                Assert.Equal(offDays.Length, db.EmployeeWOList.Count());
            }
        }

        /// <summary>
        /// Fills the three first-tab fields that every create needs.
        /// </summary>
        void TypeEmployee(string name, string code, string deviceCode)
        {
            Type("NameTxt", name);
            Type("CodeTxt", code);
            Type("EnrollNoTxt", deviceCode);
        }

        [Fact]
        public void StartBringsTheDatabaseUpAndOpensTheMainWindowWhoseTileOpensTheEmployeeScreen()
        {
            TestDatabase.NewDirectory(); // empty: the start itself makes and seeds Pelvavio.db
            var seen = new List<string>();
            // The handler removes itself on its first run, since Idle fires again each time the
            // queue empties.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                Application.Idle -= idle;
                // The entry point builds the main window itself, so the test finds it among the
                // open forms.
                main = Application.OpenForms.OfType<MainForm>().Single();
                try
                {
                    // Each step is recorded as text, so a failure inside the message loop reaches
                    // the assertion instead of being lost.
                    seen.Add(main.Visible + " " + main.EmployeeTile.Text);
                    main.EmployeeTile.PerformClick();
                    seen.Add(main.TilePanel.Visible + " " + (main.EmployeeScreen.Parent == main));
                    Field<ToolStripMenuItem>(main.EmployeeScreen, "exitToolStripMenuItem").PerformClick();
                    seen.Add(main.TilePanel.Visible + " " + (main.EmployeeScreen == null));
                }
                catch (Exception ex)
                {
                    // Exceptions are recorded, not rethrown, so main.Close still ends the message
                    // loop and the test returns.
                    seen.Add(ex.ToString());
                }
                main.Close();
            };
            Application.Idle += idle;
            try
            {
                // Runs the program's entry point, which blocks in its message loop until main
                // closes.
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
            }
            finally
            {
                // Unhooked again in case the handler never ran.
                Application.Idle -= idle;
            }

            // In order: the tile is shown; the screen is hosted in main with the tiles hidden;
            // after Exit, the tiles come back and the screen is released.
            Assert.Equal(new[] { "True Employee", "False True", "True True" }, seen);
            // A fresh start leaves the mode at BS.
            Assert.Equal(OperationDate.BS, GlobalParam.OperationDate);
            using (var db = new DalvovanDBContext())
            {
                // The start seeds the date table and the menu rights but no employee.
                Assert.Equal(36525, db.DateTable.Count());
                Assert.Equal(22, db.UserGroupMenuRight.Count());
                Assert.Empty(db.Employee);
            }
        }

        [Fact]
        public void GridListsEmployeesWithTheirJoinDateInAdAndInBs()
        {
            Save(new EEmployee { Name = "Asha", Code = "E1", DeviceCode = 1, DateOfJoin = new DateTime(2023, 4, 14), GradeGroup = Grade("Sales"), Mobile = "98" });
            Open(OperationDate.AD);
            // In AD mode the grid shows the join date as dd/MM/yyyy, and the department column
            // shows the grade chain's name.
            Assert.Equal(new[] { "Asha", "E1", "14/04/2023", "Sales", "98" }, new[] { "name", "iDCardNo", "dateOfJoin", "department", "mobile" }.Select(c => Grid(c).Single()));
            Assert.False(Get<DataGridView>("EmployeeGridView").Bounds.IntersectsWith(Get<Panel>("panel1").Bounds)); // the search panel leaves the headers visible
            // The first window is disposed before Open builds another in BS mode.
            main.Dispose();
            Open(OperationDate.BS);
            // The same stored date is shown as its BS text.
            Assert.Equal(new[] { "01/01/2080" }, Grid("dateOfJoin"));
        }

        [Fact]
        public void CreateSavesAnEmployeeWithAFixedShiftAndOneWeeklyOffOrAWeeklyOffList()
        {
            Save(Grade("Sales"));
            int[] shift = Shifts("Morning", "Day");
            Open(OperationDate.AD);
            TypeEmployee("Asha", "E1", "7");
            // Fields are spread over tabs of metroTabControl1: tab 1 holds dates and e-mail, tab 2
            // time limits, tab 3 shift and weekly off.
            Get<TabControl>("metroTabControl1").SelectedIndex = 1;
            Type("DateOfJoinDtp", "14/04/2023");
            Type("EmailTxt", "asha@example.com");
            Get<TabControl>("metroTabControl1").SelectedIndex = 2;
            Type("MaxWorkingHourMtb", "08:30");
            Get<TabControl>("metroTabControl1").SelectedIndex = 3;
            // SelectedValue is the shift id, so the second shift is picked by its id rather than
            // by its index.
            Get<ComboBox>("ShiftListFirstCmb").SelectedValue = shift[1];
            // Index 5 is saved as OffDayId 5.
            Pick("WeeklyOffFirstCmb", 5);

            Assert.Equal(new[] { "Added Successfully" }, Click("EmployeeCreateBtn"));
            using (var db = new DalvovanDBContext())
            {
                var e = db.Employee.Single();
                // Grade group 1, shift type 0, weekly-off type 0 and TwoPunch on come from the
                // screen's values for fields left untouched.
                Assert.Equal("Asha E1 7 asha@example.com 1 0 0 True", string.Join(" ", e.Name, e.Code, e.DeviceCode, e.Email, e.GradeGroupId, e.ShiftTypeId, e.WOTypeId, e.TwoPunch));
                Assert.Equal(new DateTime(2023, 4, 14), e.DateOfJoin);
                Assert.Equal(new TimeSpan(8, 30, 0), e.MaxWorkingHour);
                // The screen fills in a late-arrival allowance of 15 minutes.
                Assert.Equal(TimeSpan.FromMinutes(15), e.AllowedLateArrival);
                AssertRows(e.Id, new[] { new[] { shift[1], 0 } }, new[] { 5 });
            }
            // The grid refreshes after a create.
            Assert.Equal(new[] { "Asha" }, Grid("name"));

            TypeEmployee("Bina", "E2", "8");
            // Index 1 switches from a single off day to a list of off days.
            Pick("WeeklyOffCmb", 1);
            Pick("WeeklyOffFirstCmb", 0);
            Pick("WeeklyOffSecondCmb", 1);
            Assert.Equal(new[] { "Added Successfully" }, Click("EmployeeCreateBtn"));
            using (var db = new DalvovanDBContext())
            {
                int bina = db.Employee.Single(x => x.Name == "Bina").Id;
                Assert.Equal(new[] { 0, 1, 6 }, db.EmployeeWOList.Where(x => x.EmployeeId == bina).OrderBy(x => x.Id).Select(x => x.OffDayId)); // the list, Saturday from the untouched combos
            }
        }

        [Fact]
        public void CreateRefusesEachEmptyRequiredField()
        {
            Save(Grade("Sales"));
            Shifts("Morning");
            Open(OperationDate.AD);
            // Each click fills one more field and brings up the next missing field's message, in
            // the order the screen checks them.
            var shown = Click("EmployeeCreateBtn");
            Type("NameTxt", "Asha");
            shown.AddRange(Click("EmployeeCreateBtn"));
            Type("CodeTxt", "E1");
            // -1 empties the combo that was selected on load.
            Pick("GradeGroupIdCmb", -1);
            shown.AddRange(Click("EmployeeCreateBtn"));
            Pick("GradeGroupIdCmb", 0);
            Pick("ShiftListFirstCmb", -1);
            shown.AddRange(Click("EmployeeCreateBtn"));

            // The texts must match exactly, including the leading space of the name message.
            Assert.Equal(new[] { " Please Enter Employee Name", "Please Enter Employee ID Card No.", "Please Select GradeGroup or Create GradeGroup", "Please select Sift from Shift/WoManagement" }, shown);
            using (var db = new DalvovanDBContext())
            {
                // None of the refused clicks saved a row.
                Assert.Empty(db.Employee);
            }
        }

        [Fact]
        public void CreateSavesARotatingShiftListUpToTheFirstZeroDayRowAndSixWeeklyOffs()
        {
            Save(Grade("Sales"));
            int[] shift = Shifts("Morning", "Day", "Night");
            Open(OperationDate.AD);
            TypeEmployee("Asha", "E1", "7");
            Get<TabControl>("metroTabControl1").SelectedIndex = 3;
            Pick("ShiftTypeIdCmb", 1);
            Type("ShiftFirstDaysTxt", "5");
            Pick("ShiftListSecondCmb", 1);
            Type("ShiftSecondTxt", "3");
            Pick("ShiftListThirdCmb", 2);
            // The third shift has no day count, so saving stops the list there: the fourth count
            // is typed, but its row is never reached.
            Type("ShiftFourthTxt", "4");
            Pick("WeeklyOffCmb", 1);
            var weeklyOffs = new[] { "First", "Second", "Third", "Fourth", "Fifth", "Sixth" };
            // Slot i gets day i, which gives six off days, 0 to 5.
            for (int i = 0; i < 6; i++)
            {
                Pick("WeeklyOff" + weeklyOffs[i] + "Cmb", i);
            }

            Assert.Equal(new[] { "Added Successfully" }, Click("EmployeeCreateBtn"));
            using (var db = new DalvovanDBContext())
            {
                var e = db.Employee.Single();
                Assert.Equal(1, e.ShiftTypeId);
                AssertRows(e.Id, new[] { new[] { shift[0], 5 }, new[] { shift[1], 3 }, new[] { shift[2], 0 } }, new[] { 0, 1, 2, 3, 4, 5 });
            }
        }

        [Fact]
        public void EditLoadsTheSelectedRowAndSavesItBackReplacingItsShiftAndWeeklyOffRows()
        {
            int[] shift = Shifts("Morning", "Day");
            var asha = new EEmployee { Name = "Asha", Code = "E1", DeviceCode = 7, GradeGroup = Grade("Sales"), ShiftTypeId = 0, WOTypeId = 0, TwoPunch = true, DateOfJoin = new DateTime(2023, 5, 4), DateOfBirth = new DateTime(1990, 8, 7) };
            // Bina is saved first, which makes Asha row 1 of the grid.
            Save(new EEmployee { Name = "Bina", Code = "E2", DeviceCode = 8 }, asha);
            Save(new EEmployeeShitList { EmployeeId = asha.Id, ShiftId = shift[0] }, new EEmployeeWOList { EmployeeId = asha.Id, OffDayId = 6 });
            Open(OperationDate.AD);
            SelectRow(1);
            Get<ToolStripMenuItem>("editToolStripMenuItem").PerformClick();
            Get<TabControl>("metroTabControl1").SelectedIndex = 3;
            Assert.Equal("Asha E1 7 Sales", string.Join(" ", Get<Control>("NameTxt").Text, Get<Control>("CodeTxt").Text, Get<Control>("EnrollNoTxt").Text, Get<ComboBox>("GradeGroupIdCmb").Text));
            Assert.Equal(shift[0], Get<ComboBox>("ShiftListFirstCmb").SelectedValue);
            // The stored off day 6 shows as index 6 of the first combo.
            Assert.Equal(6, Get<ComboBox>("WeeklyOffFirstCmb").SelectedIndex);
            // In AD mode the dates show as dd/MM/yyyy.
            Assert.Equal("04/05/2023 07/08/1990", Get<Control>("DateOfJoinDtp").Text + " " + Get<Control>("DateOfBirthMtb").Text);

            Type("NameTxt", "Asha Rai");
            Get<ComboBox>("ShiftListFirstCmb").SelectedValue = shift[1];
            Pick("WeeklyOffFirstCmb", 0);
            // While an employee is being edited, the create button saves the changes.
            Assert.Equal(new[] { "Updated Successfully" }, Click("EmployeeCreateBtn"));
            using (var db = new DalvovanDBContext())
            {
                Assert.Equal(new[] { "Bina", "Asha Rai" }, db.Employee.OrderBy(x => x.Id).Select(x => x.Name));
                // Fields the edit left alone keep their stored values.
                Assert.Equal(7, db.Employee.Find(asha.Id).DeviceCode);
                Assert.Equal("", db.Employee.Find(asha.Id).ImageUrl); // the default picture is not written out
                Assert.Equal(new DateTime?[] { new DateTime(2023, 5, 4), new DateTime(1990, 8, 7) }, new[] { db.Employee.Find(asha.Id).DateOfJoin, db.Employee.Find(asha.Id).DateOfBirth });
            }
            // The old shift and weekly-off rows are replaced rather than added to.
            AssertRows(asha.Id, new[] { new[] { shift[1], 0 } }, new[] { 0 });

            // An employee's empty weekly-off slots don't show the days of the one edited before.
            Save(new EEmployeeWOList { EmployeeId = asha.Id, OffDayId = 3 });
            // Asha, who now has two off days, is edited first so her slots are filled; Bina has no
            // weekly-off rows, so both of her slots must fall back to index 6.
            SelectRow(1);
            Get<ToolStripMenuItem>("editToolStripMenuItem").PerformClick();
            SelectRow(0);
            Get<ToolStripMenuItem>("editToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { 6, 6 }, new[] { Get<ComboBox>("WeeklyOffFirstCmb").SelectedIndex, Get<ComboBox>("WeeklyOffSecondCmb").SelectedIndex });
        }

        [Fact]
        public void DeleteRemovesTheCheckedRowsAndSelectAllChecksEveryRow()
        {
            Save(new EEmployee { Name = "Asha", Code = "E1", DeviceCode = 1 }, new EEmployee { Name = "Bina", Code = "E2", DeviceCode = 2 }, new EEmployee { Name = "Chet", Code = "E3", DeviceCode = 3 });
            int[] shift = Shifts("Morning");
            // The employee ids 2 and 3 here rely on the three employees getting ids 1 to 3 in save
            // order.
            Save(new EEmployeeShitList { EmployeeId = 2, ShiftId = shift[0] }, new EEmployeeWOList { EmployeeId = 2, OffDayId = 6 }, new EEmployeeShitList { EmployeeId = 3, ShiftId = shift[0] }, new EEmployeeWOList { EmployeeId = 3, OffDayId = 6 });
            Open(OperationDate.AD);
            // A click on the check box leaves the cell in edit: ticked as shown, its Value not yet committed.
            var grid = Get<DataGridView>("EmployeeGridView");
            grid.CurrentCell = grid.Rows[1].Cells[1];
            grid.BeginEdit(false);
            ((IDataGridViewEditingCell)grid.CurrentCell).EditingCellFormattedValue = true;
            grid.NotifyCurrentCellDirty(true);
            // Only Bina's row was ticked.
            Assert.Equal(new[] { "Employee Deleted." }, Click("deleteToolStripMenuItem"));
            Assert.Equal(new[] { "Asha", "Chet" }, Grid("name"));

            // Checking selectAllChk ticks every row, so the next delete removes the rest.
            Get<CheckBox>("selectAllChk").Checked = true;
            Assert.Equal(new[] { "Employee Deleted." }, Click("deleteToolStripMenuItem"));
            Assert.Empty(Grid("name"));
            using (var db = new DalvovanDBContext())
            {
                // The employees' shift and weekly-off rows are removed with them.
                Assert.Empty(db.Employee);
                Assert.Empty(db.EmployeeShitList);
                Assert.Empty(db.EmployeeWOList);
            }
        }

        [Fact]
        public void SearchFiltersTheGridByNameAsOneTypes()
        {
            Save(new EEmployee { Name = "Asha", Code = "E1", DeviceCode = 1 }, new EEmployee { Name = "Anil", Code = "E2", DeviceCode = 2 }, new EEmployee { Name = "Bina", Code = "E3", DeviceCode = 3 });
            Open(OperationDate.AD);
            var search = Get<TextBox>("Searchtxt");
            search.Text = "A";
            // The KeyUp handler is called directly after the text is set; the filter reads the
            // box's text, not the key.
            screen.Searchtxt_KeyUp(search, new KeyEventArgs(Keys.A));
            // Bina is left out even though its name holds a lowercase a.
            Assert.Equal(new[] { "Asha", "Anil" }, Grid("name"));
            search.Text = "As";
            screen.Searchtxt_KeyUp(search, new KeyEventArgs(Keys.S));
            Assert.Equal(new[] { "Asha" }, Grid("name"));
            search.Text = "";
            // Empty text brings back the whole list in its original order.
            screen.Searchtxt_KeyUp(search, new KeyEventArgs(Keys.Back));
            Assert.Equal(new[] { "Asha", "Anil", "Bina" }, Grid("name"));
            screen.searchToolStripMenuItem_Click(null, null); // takes the current row's employee
            Assert.Equal("Asha", Get<EEmployee>("employeeData").Name);
        }

        [Fact]
        public void ExportWritesTheEmployeesAndUploadAddsThemBackCountingDuplicateDeviceCodes()
        {
            int[] shift = Shifts("Morning");
            var asha = new EEmployee { Name = "Asha", Code = "E1", DeviceCode = 1, GradeGroup = Grade("Sales"), ShiftTypeId = 0, Mobile = "98", Category = new ECategory { Code = "C1" }, Branch = new EBranch { Code = "B1" } };
            Save(asha);
            Save(new EEmployee { Name = "Bina", Code = "E2", DeviceCode = 2, GradeGroupId = asha.GradeGroupId, ShiftTypeId = 0 }, new EEmployeeShitList { EmployeeId = asha.Id, ShiftId = shift[0] });
            Save(new EEmployee { Name = "Chet", Code = "E3", DeviceCode = 3 }); // no grade group, as a device download leaves it
            Open(OperationDate.AD);
            // The file goes into the folder the test's data lives in.
            string file = Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory"), "employees.xlsx");
            // Export shows no message box; the file name is typed into its save dialog.
            Assert.Empty(Click("exportToolStripMenuItem", file));
            using (var db = new DalvovanDBContext())
            {
                // Asha and all the shift rows are removed, so the upload has to recreate them.
                db.EmployeeShitList.RemoveRange(db.EmployeeShitList);
                db.Employee.Remove(db.Employee.Find(asha.Id));
                db.SaveChanges();
            }

            // Upload adds the missing employee back and reports the skipped duplicates in a single
            // message.
            Assert.Equal(new[] { "1 number of duplicate entries. Please Check and upload again." }, Click("uploadToolStripMenuItem", file));
            using (var db = new DalvovanDBContext())
            {
                var e = db.Employee.Single(x => x.Name == "Asha");
                // From the file, upload restores the code, device code, grade group, mobile,
                // category and branch ids and shift type, and sets TwoPunch.
                Assert.Equal("E1 1 1 98 1 1 0 True", string.Join(" ", e.Code, e.DeviceCode, e.GradeGroupId, e.Mobile, e.CategoryId, e.BranchId, e.ShiftTypeId, e.TwoPunch));
                Assert.Equal(3, db.Employee.Count());
                // Asha's shift row is recreated under her new id.
                Assert.Equal(new[] { shift[0] + ":" + e.Id }, db.EmployeeShitList.ToList().Select(x => x.ShiftId + ":" + x.EmployeeId));
            }
            // The re-added employee comes last in the grid.
            Assert.Equal(new[] { "Bina", "Chet", "Asha" }, Grid("name"));
        }

        [Fact]
        public void CompanyDepartmentSectionAndGradeGroupListsFillInTurn()
        {
            var works = Grade("Works");
            Save(Grade("Sales"), works);
            var stores = Grade("Stores");
            // Stores is placed under Works' company instead of a new one, so that company has two
            // departments.
            stores.Section.Department.Company = null;
            stores.Section.Department.CompanyId = works.Section.Department.CompanyId;
            Save(stores);
            Open(OperationDate.AD);
            Func<string, string> items = name => string.Join(",", Get<ComboBox>(name).Items.Cast<object>().Select(Get<ComboBox>(name).GetItemText));
            // At first only the chain of the first company is listed.
            Assert.Equal("Sales Sales Sales", string.Join(" ", items("DepartmentIdCmb"), items("SectionIdCmb"), items("GradeGroupIdCmb")));
            // Choosing the second company lists both of its departments and fills section and
            // grade group from the first department.
            Pick("CompanyIdCmb", 1);
            Assert.Equal("Works,Stores Works Works", string.Join(" ", items("DepartmentIdCmb"), items("SectionIdCmb"), items("GradeGroupIdCmb")));
            // Choosing a department refills only the lists below it.
            Pick("DepartmentIdCmb", 1);
            Assert.Equal("Stores Stores", string.Join(" ", items("SectionIdCmb"), items("GradeGroupIdCmb")));
        }

        [Fact]
        public void FocusingAFieldShowsItsHelpText()
        {
            Open(OperationDate.AD);
            // Giving a field focus writes its help text into assistLblTxt.
            Get<Control>("CompanyIdCmb").Select();
            Assert.Equal("Company the employee works for. Choosing a company lists its departments.", Get<Control>("assistLblTxt").Text);
            // The e-mail box sits on tab 1, which is shown before the box is selected.
            Get<TabControl>("metroTabControl1").SelectedIndex = 1;
            Get<Control>("EmailTxt").Select();
            Assert.Equal("E-mail address of the employee.", Get<Control>("assistLblTxt").Text);
        }

        [Fact]
        public void BsDateTypedIsSavedAsItsAdDateAndShownBackAsTheSameBsText()
        {
            Save(Grade("Sales"));
            Shifts("Morning");
            Open(OperationDate.BS);
            TypeEmployee("Asha", "E1", "7");
            Get<TabControl>("metroTabControl1").SelectedIndex = 1;
            // In BS mode, the text typed into the date boxes is read as BS.
            Type("DateOfJoinDtp", "01/01/2080");
            Type("DateOfBirthMtb", "15/06/2042");
            Assert.Equal(new[] { "Added Successfully" }, Click("EmployeeCreateBtn"));
            // The grid shows the join date back as the same BS text.
            Assert.Equal(new[] { "01/01/2080" }, Grid("dateOfJoin"));
            main.Dispose();
            Open(OperationDate.BS); // a new screen: its date boxes hold nothing from the typing above
            SelectRow(0);
            Get<ToolStripMenuItem>("editToolStripMenuItem").PerformClick();
            Assert.Equal("01/01/2080 15/06/2042", Get<Control>("DateOfJoinDtp").Text + " " + Get<Control>("DateOfBirthMtb").Text);
            // Saving the BS text unchanged must not shift the stored AD dates.
            Assert.Equal(new[] { "Updated Successfully" }, Click("EmployeeCreateBtn"));
            using (var db = new DalvovanDBContext())
            {
                Assert.Equal(new DateTime?[] { new DateTime(2023, 4, 14), new DateTime(1985, 10, 1) }, new[] { db.Employee.Single().DateOfJoin, db.Employee.Single().DateOfBirth });
            }
        }

        [Fact]
        public void MailCommonBuildsTheMessagesItIsGiven()
        {
            // CreateMessage takes a file path, an Attachment, or nothing as its last argument.
            var mail = new MailCommon();
            var from = new MailAddress("hr@example.com");
            var to = new MailAddress("asha@example.com");
            string path = Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory"), "payslip.txt");
            File.WriteAllText(path, "April");
            var messages = new[]
            {
                mail.CreateMessage(from, to, "Payslip", "<b>April</b>"),
                mail.CreateMessage(from, to, "Payslip", "<b>April</b>", path),
                mail.CreateMessage(from, to, "Payslip", "<b>April</b>", new Attachment(new MemoryStream(new byte[1]), "leave.pdf")),
            };
            // Attachment names in order: none, the file name without its folder, and the name
            // given.
            Assert.Equal(new[] { "", "payslip.txt", "leave.pdf" }, messages.Select(m => string.Join(",", m.Attachments.Select(a => a.Name))));
            // All three messages carry the same sender, recipient, subject and HTML body.
            Assert.All(messages, m => Assert.Equal("hr@example.com asha@example.com Payslip <b>April</b> True", string.Join(" ", m.From, m.To.Single(), m.Subject, m.Body, m.IsBodyHtml)));
            // GetValueAsString returns the text of the enum value's Description attribute.
            Assert.Equal("smtp.gmail.com", MailCommon.GetValueAsString(smtpHost.gmail));
        }
    }
}
