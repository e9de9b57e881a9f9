/*
 * Runs every attendance report service against one seeded week and compares each row, flattened to
 * a string, with the expected table. The constructor switches the current culture to en-US and
 * seeds the database, and Dispose restores the culture saved when the instance was made. Because
 * xUnit makes a new instance per test and disposes it afterwards, a culture change inside one test
 * does not reach the next. Daily reports return six rows per day in one order: the shift-type-0
 * employees E1, E4, E5 and E6, then the roster employee E2, then the weekly-roster employee E3.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.HumanResource.Management.Report;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

namespace Pelvavio.Tests
{
    /// <summary>
    /// The report jobs over one week, Mon 4 to Thu 7 March 2024, on a month-first culture (en-US):
    ///           Mon 4                       Tue 5                        Wed 6                    Thu 7
    /// E1 (0)    GEN [08:40 deleted] 09:12   leave CL                     Holi, given to E1        weekly off (Thursday)
    ///           16:45
    /// E2 (1)    roster MOR 06:50 06:53      roster MOR, office-out       no roster                no roster
    ///           15:20
    /// E3 (2)    no weekly roster            weekly GEN 08:50 17:05       weekly MOR 07:30         no weekly roster
    /// E4 (0)    no shift-list row, no punches, weekly off on Tuesday
    /// E5 (0)    NGT 22:05                   06:02 22:10 22:13            [05:50 deleted] 06:00    06:00 22:00, Fri 06:00
    ///                                       (22:13 stored first)         22:00
    /// E6 (0)    GEN, no punches             [08:40 deleted] 09:25        [08:40 deleted] 09:25    no punches
    ///                                       17:30 (manual)               17:05
    /// GEN is 09:00-17:00 (8 h), MOR 07:00-15:00 (8 h), NGT 22:00-06:00 (8 h). E1 and E4 are in department ADM, section ACC,
    /// E3, E5 and E6 in department PRD, section PKG. E1 may come 5 minutes late and leave 10 minutes early, E6 may come 10 minutes late.
    /// The holiday Founders (Mon-Thu, stored before Holi) is given to no one here.
    /// A row reads: code, date, planned in-out, actual in-out, late in, early in, early out, late out, leave name, remark.
    /// </summary>
    public class ReportTests : DatabaseTest, IDisposable
    {
        /// <summary>
        /// The four weekdays of the seeded week; each report is asked for one of them or for the
        /// range Mon to Thu.
        /// </summary>
        static readonly DateTime Mon = new DateTime(2024, 3, 4), Tue = Mon.AddDays(1), Wed = Mon.AddDays(2), Thu = Mon.AddDays(3);
        /// <summary>
        /// The culture in force when the instance was created, put back by Dispose.
        /// </summary>
        readonly CultureInfo culture = CultureInfo.CurrentCulture;

        public ReportTests()
        {
            // Fixes the day/month/year format the expected strings are written in; the de-DE check
            // later changes it again.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Seed();
        }

        static void Seed()
        {
            // t builds a time of day. log builds a punch for a device enroll number at an hour and
            // minute of a day, marked deleted or not.
            Func<int, int, TimeSpan> t = (h, m) => new TimeSpan(h, m, 0);
            Func<int, DateTime, int, int, bool, EGLogData> log = (enroll, day, h, m, deleted) => new EGLogData { EnrollId = enroll, DateTime = day.AddHours(h).AddMinutes(m), IsDelete = deleted };
            using (var db = new DalvovanDBContext())
            {
                // NGT ends before it starts and so crosses midnight.
                var gen = new EShift { Code = "GEN", Name = "General", StartTime = t(9, 0), EndTime = t(17, 0), LunchStartTime = t(13, 0), LunchEndTime = t(14, 0), LunchDuration = t(1, 0), ShiftHours = t(8, 0), ShiftPosition = "" };
                var ngt = new EShift { Code = "NGT", Name = "Night", StartTime = t(22, 0), EndTime = t(6, 0), ShiftHours = t(8, 0), ShiftPosition = "" };
                var mor = new EShift { Code = "MOR", Name = "Morning", StartTime = t(7, 0), EndTime = t(15, 0), LunchStartTime = t(11, 0), LunchEndTime = t(11, 30), ShiftHours = t(8, 0), ShiftPosition = "" };
                // E1 and E4 share this grade group, which places them in section ACC of department
                // ADM. The company is reused below, so both departments hang under one company.
                var grade = new EGradeGroup { Code = "G1", Section = new ESection { Code = "ACC", Name = "Accounts", Department = new EDepartment { Code = "ADM", Name = "Admin", Company = new ECompany { Name = "Acme" } } } };
                // Punches reach employees through DeviceCode, which matches the EnrollId of the
                // log rows below.
                var e1 = new EEmployee { Code = "E1", DeviceCode = 101, ShiftTypeId = 0, TwoPunch = true, AllowedLateArrival = t(0, 5), AllowedEarlyDeparture = t(0, 10), GradeGroup = grade };
                // E2 has no grade group, which is why its department and section come out blank in
                // the roster report.
                var e2 = new EEmployee { Code = "E2", DeviceCode = 102, ShiftTypeId = 1, TwoPunch = true };
                var e4 = new EEmployee { Code = "E4", DeviceCode = 104, ShiftTypeId = 0, TwoPunch = true, GradeGroup = grade };
                var grade2 = new EGradeGroup { Code = "G2", Section = new ESection { Code = "PKG", Name = "Packing", Department = new EDepartment { Code = "PRD", Name = "Production", Company = grade.Section.Department.Company } } };
                var e3 = new EEmployee { Code = "E3", DeviceCode = 103, ShiftTypeId = 2, TwoPunch = true, GradeGroup = grade2 };
                var e5 = new EEmployee { Code = "E5", DeviceCode = 105, ShiftTypeId = 0, TwoPunch = true, GradeGroup = grade2 };
                var e6 = new EEmployee { Code = "E6", DeviceCode = 106, ShiftTypeId = 0, TwoPunch = true, AllowedLateArrival = t(0, 10), GradeGroup = grade2 };
                db.Employee.AddRange(new[] { e1, e2, e3, e4, e5, e6 });
                // Added before Holi, which is created later through its link row, so Founders gets
                // the lower Id. It covers the whole week but is linked to no employee.
                db.Holiday.Add(new EHoliday { Name = "Founders", BeginDate = Mon, EndDate = Thu });
                // This first save assigns the employee Ids that the shift, weekly-off, roster,
                // leave, holiday-link and office-out rows below refer to.
                db.SaveChanges();
                db.EmployeeShitList.AddRange(new[] { new EEmployeeShitList { EmployeeId = e1.Id, Shift = gen }, new EEmployeeShitList { EmployeeId = e5.Id, Shift = ngt },
                    new EEmployeeShitList { EmployeeId = e6.Id, Shift = gen } });
                // OffDayId takes the DayOfWeek number, so E1 is off on Thursday and E4 on Tuesday.
                db.EmployeeWOList.AddRange(new[] { new EEmployeeWOList { EmployeeId = e1.Id, OffDayId = (int)DayOfWeek.Thursday }, new EEmployeeWOList { EmployeeId = e4.Id, OffDayId = (int)DayOfWeek.Tuesday } });
                // E2 has roster rows only for Monday and Tuesday, and E3 has weekly roster rows
                // only for Tuesday and Wednesday. Their other days come out as Weekend.
                db.Roster.AddRange(new[] { new ERoster { EmployeeId = e2.Id, Date = Mon, Shift = mor }, new ERoster { EmployeeId = e2.Id, Date = Tue, Shift = mor } });
                db.WeeklyRoster.AddRange(new[] { new EWeeklyRoster { EmployeeId = e3.Id, Day = Day.Tuesday, Shift = gen }, new EWeeklyRoster { EmployeeId = e3.Id, Day = Day.Wednesday, Shift = mor } });
                db.LeaveApplication.Add(new ELeaveApplication { EmployeeId = e1.Id, From = Tue, To = Tue, LeaveMaster = new ELeaveMaster { Code = "CL", Name = "Casual Leave" } });
                db.HolidayEmployee.Add(new EHolidayEmployee { EmployeeId = e1.Id, Holiday = new EHoliday { Name = "Holi", BeginDate = Wed, EndDate = Wed } });
                db.OfficeInOut.Add(new EOfficeOut { EmployeeId = e2.Id, From = Tue, To = Tue, Remark = "Bank visit" });
                // Deleted punches must be ignored by every report. E5's 22:13 is added before
                // 22:10, so stored order differs from time order. E6's Tuesday 17:30 is built
                // without the helper so it can carry the Manual remark.
                db.GLogData.AddRange(new[] { log(101, Mon, 8, 40, true), log(101, Mon, 9, 12, false), log(101, Mon, 16, 45, false), log(102, Mon, 6, 50, false), log(102, Mon, 6, 53, false),
                    log(102, Mon, 15, 20, false), log(103, Tue, 8, 50, false), log(103, Tue, 17, 5, false), log(103, Wed, 7, 30, false),
                    log(105, Mon, 22, 5, false), log(105, Tue, 6, 2, false), log(105, Tue, 22, 13, false), log(105, Tue, 22, 10, false), log(105, Wed, 5, 50, true), log(105, Wed, 6, 0, false), log(105, Wed, 22, 0, false),
                    log(105, Thu, 6, 0, false), log(105, Thu, 22, 0, false), log(105, Thu.AddDays(1), 6, 0, false),
                    log(106, Tue, 8, 40, true), log(106, Tue, 9, 25, false), new EGLogData { EnrollId = 106, DateTime = Tue.AddHours(17).AddMinutes(30), Remark = "Manual" },
                    log(106, Wed, 8, 40, true), log(106, Wed, 9, 25, false), log(106, Wed, 17, 5, false) });
                // Stores everything added since the first save.
                db.SaveChanges();
            }
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = culture;
        }

        [Fact]
        public void EarlyInReportGivesTheEarlyArrivalAndTheLeaveOfTheDayOnAnyCulture()
        {
            // On Tuesday, E1's leave keeps the planned GEN times, with no punches and no leave
            // name in this report. E5 reads 06:02 to 22:13 against 22:00-06:00, giving 15:58 early
            // in and 16:13 late out. E6's 09:25 is 25 minutes late less its 10 allowed, so 00:15,
            // and the manual 17:30 is 30 minutes late out. E2's office-out shows as Absent here.
            var expected = new[] {
                "E1 05/03/2024 09:00-17:00 00:00-00:00 00:00 00:00 00:00 00:00 - Leave",
                "E4 05/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Weekend",
                "E5 05/03/2024 22:00-06:00 06:02-22:13 00:00 15:58 00:00 16:13 - Present",
                "E6 05/03/2024 09:00-17:00 09:25-17:30 00:15 00:00 00:00 00:30 - Present",
                "E2 05/03/2024 07:00-15:00 00:00-00:00 00:00 00:00 00:00 00:00 - Absent",
                "E3 05/03/2024 09:00-17:00 08:50-17:05 00:00 00:10 00:00 00:05 - Present" };
            Assert.Equal(expected, new SDailyEarlyInReport().Get(Tue).Data.Select(Row));
            // WorkDate is written with the culture's date separator (de-DE: 05.03.2024) and read back with it.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            Assert.Equal(expected.Select(r => r.Replace('/', '.')), new SDailyEarlyInReport().Get(Tue).Data.Select(Row));
        }

        [Fact]
        public void EarlyOutReportGivesTheEarlyDepartureAndTheWeeklyOffOfARosterWithoutShift()
        {
            // On Monday, E1 is 12 minutes late less 5 allowed (00:07) and 15 minutes early less 10
            // allowed (00:05). E5's lone 22:05 is 5 minutes late and marked Misc. E2's first
            // punch, 06:50, is taken over 06:53, making it 10 minutes early against MOR, and 15:20
            // is 20 minutes late out. E3 has no weekly roster on Monday, so its day is a Weekend.
            Assert.Equal(new[] {
                "E1 04/03/2024 09:00-17:00 09:12-16:45 00:07 00:00 00:05 00:00 - Present",
                "E4 04/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Absent",
                "E5 04/03/2024 22:00-06:00 22:05-00:00 00:05 00:00 00:00 00:00 - Misc",
                "E6 04/03/2024 09:00-17:00 00:00-00:00 00:00 00:00 00:00 00:00 - Absent",
                "E2 04/03/2024 07:00-15:00 06:50-15:20 00:00 00:10 00:00 00:20 - Present",
                "E3 04/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Weekend" }, new SDailyEarlyOutReport().Get(Mon).Data.Select(Row));
        }

        [Fact]
        public void AbsentReportMarksTheHolidayOnlyForItsEmployee()
        {
            // On Wednesday, E1 has Holi and shows Holiday, while E4 stays Absent although Founders
            // covers the day, because that holiday is linked to no one. E5's deleted 05:50 is
            // skipped, so the day reads 06:00 to 22:00. E3's MOR day has only 07:30, 30 minutes
            // late, so it is Misc.
            Assert.Equal(new[] {
                "E1 06/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Holiday",
                "E4 06/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Absent",
                "E5 06/03/2024 22:00-06:00 06:00-22:00 00:00 16:00 00:00 16:00 - Present",
                "E6 06/03/2024 09:00-17:00 09:25-17:05 00:15 00:00 00:00 00:05 - Present",
                "E2 06/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Weekend",
                "E3 06/03/2024 07:00-15:00 07:30-00:00 00:30 00:00 00:00 00:00 - Misc" }, new SDailyEmployeeAbsentReport().Get(Wed).Data.Select(Row));
        }

        [Fact]
        public void LateOutReportGivesTheLateDepartureAndTheLeaveCode()
        {
            // Same rows as the early-in report for Tuesday, except that the leave-name column
            // carries E1's leave code.
            Assert.Equal(new[] {
                "E1 05/03/2024 09:00-17:00 00:00-00:00 00:00 00:00 00:00 00:00 CL Leave",
                "E4 05/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Weekend",
                "E5 05/03/2024 22:00-06:00 06:02-22:13 00:00 15:58 00:00 16:13 - Present",
                "E6 05/03/2024 09:00-17:00 09:25-17:30 00:15 00:00 00:00 00:30 - Present",
                "E2 05/03/2024 07:00-15:00 00:00-00:00 00:00 00:00 00:00 00:00 - Absent",
                "E3 05/03/2024 09:00-17:00 08:50-17:05 00:00 00:10 00:00 00:05 - Present" }, new SDailyLateOutReport().Get(Tue).Data.Select(Row));
        }

        [Fact]
        public void MissingPunchesReportShowsTheMissingOutPunchAndTheHolidayOfTheDay()
        {
            // Same rows as the absent report for Wednesday.
            Assert.Equal(new[] {
                "E1 06/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Holiday",
                "E4 06/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Absent",
                "E5 06/03/2024 22:00-06:00 06:00-22:00 00:00 16:00 00:00 16:00 - Present",
                "E6 06/03/2024 09:00-17:00 09:25-17:05 00:15 00:00 00:00 00:05 - Present",
                "E2 06/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Weekend",
                "E3 06/03/2024 07:00-15:00 07:30-00:00 00:30 00:00 00:00 00:00 - Misc" }, new SDailyMissingPunchesReport().Get(Wed).Data.Select(Row));
        }

        [Fact]
        public void PerformanceReportCountsTheOfficeOutAsWorkedAndRemarksIt()
        {
            // E2's office-out counts as a full MOR day at its planned times, with the office-out
            // text as both leave name and remark. Leave shows the full leave-type name. E5 is
            // paired 22:10 to 06:00 here, 10 minutes late.
            var expected = new[] {
                "E1 05/03/2024 09:00-17:00 00:00-00:00 00:00 00:00 00:00 00:00 Casual Leave Leave",
                "E4 05/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Weekend",
                "E5 05/03/2024 22:00-06:00 22:10-06:00 00:10 00:00 00:00 00:00 - Present",
                "E6 05/03/2024 09:00-17:00 09:25-17:30 00:15 00:00 00:00 00:30 - Present",
                "E2 05/03/2024 07:00-15:00 07:00-15:00 00:00 00:00 00:00 00:00 [OO] Bank visit [OO] Bank visit",
                "E3 05/03/2024 09:00-17:00 08:50-17:05 00:00 00:10 00:00 00:05 - Present" };
            Assert.Equal(expected, new SDailyEmployeePerformanceReport().Get(Tue).Data.Select(Row));
            // The overload that takes a shift list also gives six rows; only the first five must
            // match the plain call.
            var withShifts = new SDailyEmployeePerformanceReport().Get(Tue, new DalvovanDBContext().Shift.ToList()).Data;
            Assert.Equal(6, withShifts.Count);
            Assert.Equal(expected.Take(5), withShifts.Take(5).Select(Row));
        }

        [Fact]
        public void DepartmentReportMarksEachDayOfTheRange()
        {
            // Gives 24 rows, six per day in day order. The leave-name column holds a short status
            // (Pre, Abs, Mis), the leave code or the holiday name. E5's Monday 22:05 pairs with
            // Tuesday's 06:02, two minutes late out.
            var rows = new SDepartmentWiseReport().Get(Mon, Thu).Data;
            Assert.Equal(new[] {
                "E1 04/03/2024 09:00-17:00 09:12-16:45 00:07 00:00 00:05 00:00 Pre Present",
                "E4 04/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Abs Absent",
                "E5 04/03/2024 22:00-06:00 22:05-06:02 00:05 00:00 00:00 00:02 Pre Present",
                "E6 04/03/2024 09:00-17:00 00:00-00:00 00:00 00:00 00:00 00:00 Abs Absent",
                "E2 04/03/2024 07:00-15:00 06:50-15:20 00:00 00:10 00:00 00:20 Pre Present",
                "E3 04/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Abs Weekend",
                "E1 05/03/2024 09:00-17:00 00:00-00:00 00:00 00:00 00:00 00:00 CL Leave",
                "E4 05/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Abs Weekend",
                "E5 05/03/2024 22:00-06:00 22:10-06:00 00:10 00:00 00:00 00:00 Pre Present",
                "E6 05/03/2024 09:00-17:00 09:25-17:30 00:15 00:00 00:00 00:30 Pre Present",
                "E2 05/03/2024 07:00-15:00 00:00-00:00 00:00 00:00 00:00 00:00 Abs Absent",
                "E3 05/03/2024 09:00-17:00 08:50-17:05 00:00 00:10 00:00 00:05 Pre Present",
                "E1 06/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Holi Holiday",
                "E4 06/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Abs Absent",
                "E5 06/03/2024 22:00-06:00 22:00-06:00 00:00 00:00 00:00 00:00 Pre Present",
                "E6 06/03/2024 09:00-17:00 09:25-17:05 00:15 00:00 00:00 00:05 Pre Present",
                "E2 06/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Abs Weekend",
                "E3 06/03/2024 07:00-15:00 07:30-00:00 00:30 00:00 00:00 00:00 Mis Misc",
                "E1 07/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Abs Weekend",
                "E4 07/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Abs Absent",
                "E5 07/03/2024 22:00-06:00 22:00-06:00 00:00 00:00 00:00 00:00 Pre Present",
                "E6 07/03/2024 09:00-17:00 00:00-00:00 00:00 00:00 00:00 00:00 Abs Absent",
                "E2 07/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Abs Weekend",
                "E3 07/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Abs Weekend" }, rows.Select(Row));
            // Each row carries its employee's department; the first row is E1's.
            Assert.Equal("ADM Admin", rows[0].DepartmentCode + " " + rows[0].DepartmentName);
        }

        [Fact]
        public void SectionReportMarksEachDayOfTheRange()
        {
            // Six employees over four days give the 24 rows.
            var rows = new SSectionWiseReport().Get(Mon, Thu).Data;
            Assert.Equal(24, rows.Count);
            // The leave-name column here is "-" except for the leave code and the holiday name.
            Assert.Equal(new[] {
                "E1 04/03/2024 09:00-17:00 09:12-16:45 00:07 00:00 00:05 00:00 - Present",
                "E5 04/03/2024 22:00-06:00 22:05-06:02 00:05 00:00 00:00 00:02 - Present",
                "E1 05/03/2024 09:00-17:00 00:00-00:00 00:00 00:00 00:00 00:00 CL Leave",
                "E5 05/03/2024 22:00-06:00 22:10-06:00 00:10 00:00 00:00 00:00 - Present",
                "E1 06/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Holi Holiday",
                "E5 06/03/2024 22:00-06:00 22:00-06:00 00:00 00:00 00:00 00:00 - Present",
                "E1 07/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Weekend",
                "E5 07/03/2024 22:00-06:00 22:00-06:00 00:00 00:00 00:00 00:00 - Present" }, rows.Where(r => r.EmployeeCode == "E1" || r.EmployeeCode == "E5").Select(Row));
            // E1's section is on the first row, and E3's section appears on each of its four days.
            Assert.Equal("ACC Accounts", rows[0].SectionCode + " " + rows[0].SectionName);
            Assert.Equal(Enumerable.Repeat("PKG Packing", 4), rows.Where(r => r.EmployeeCode == "E3").Select(r => r.SectionCode + " " + r.SectionName));
        }

        [Fact]
        public void RosterReportGivesThePlannedShiftOfEachDay()
        {
            // One row per employee and day, with the planned shift code and name. E4, with no
            // shift row, gets blanks, and the name Weekend on its Tuesday off. E1's Thursday keeps
            // code GEN but has the name Weekend. Days without a roster or weekly roster read
            // Weekend for both. E2 has no grade group, so its department and section are blank.
            var rows = new SEmployeeRosterReport().Get(Mon, Thu, Employees()).Data;
            Assert.Equal(new[] {
                "E1 04/03/2024 Monday GEN General Admin Accounts", "E4 04/03/2024 Monday   Admin Accounts", "E5 04/03/2024 Monday NGT Night Production Packing",
                "E6 04/03/2024 Monday GEN General Production Packing", "E2 04/03/2024 Monday MOR Morning  ", "E3 04/03/2024 Monday Weekend Weekend Production Packing",
                "E1 05/03/2024 Tuesday GEN General Admin Accounts", "E4 05/03/2024 Tuesday  Weekend Admin Accounts", "E5 05/03/2024 Tuesday NGT Night Production Packing",
                "E6 05/03/2024 Tuesday GEN General Production Packing", "E2 05/03/2024 Tuesday MOR Morning  ", "E3 05/03/2024 Tuesday GEN General Production Packing",
                "E1 06/03/2024 Wednesday GEN General Admin Accounts", "E4 06/03/2024 Wednesday   Admin Accounts", "E5 06/03/2024 Wednesday NGT Night Production Packing",
                "E6 06/03/2024 Wednesday GEN General Production Packing", "E2 06/03/2024 Wednesday Weekend Weekend  ", "E3 06/03/2024 Wednesday MOR Morning Production Packing",
                "E1 07/03/2024 Thursday GEN Weekend Admin Accounts", "E4 07/03/2024 Thursday   Admin Accounts", "E5 07/03/2024 Thursday NGT Night Production Packing",
                "E6 07/03/2024 Thursday GEN General Production Packing", "E2 07/03/2024 Thursday Weekend Weekend  ", "E3 07/03/2024 Thursday Weekend Weekend Production Packing" },
                rows.Select(r => string.Join(" ", r.EmployeeCode, r.WorkDate, r.DayName, r.ShiftCode, r.ShiftName, r.DepartmentName, r.SectionName)));
        }

        [Fact]
        public void MonthlySummaryReportAllowsTheLateArrivalAndMarksEveryDay()
        {
            // Unlike the daily reports, this one is given the employee list to cover.
            var rows = new SMonthlyEmployeeSummaryReport().Get(Mon, Thu, Employees()).Data;
            Assert.Equal(24, rows.Count);
            // Filtered to E1's four days plus every employee's Tuesday. E1's leave shows its code,
            // and E2's office-out shows as a worked MOR day.
            Assert.Equal(new[] {
                "E1 04/03/2024 09:00-17:00 09:12-16:45 00:07 00:00 00:05 00:00 - Present",
                "E1 05/03/2024 09:00-17:00 00:00-00:00 00:00 00:00 00:00 00:00 CL Leave",
                "E4 05/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Weekend",
                "E5 05/03/2024 22:00-06:00 22:10-06:00 00:10 00:00 00:00 00:00 - Present",
                "E6 05/03/2024 09:00-17:00 09:25-17:30 00:15 00:00 00:00 00:30 - Present",
                "E2 05/03/2024 07:00-15:00 07:00-15:00 00:00 00:00 00:00 00:00 [OO] Bank visit [OO] Bank visit",
                "E3 05/03/2024 09:00-17:00 08:50-17:05 00:00 00:10 00:00 00:05 - Present",
                "E1 06/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Holi Holiday",
                "E1 07/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Weekend" }, rows.Where(r => r.EmployeeCode == "E1" || r.WorkDate == "05/03/2024").Select(Row));
            // E1's department and section codes are on the first row, and E3's appear on all four
            // of its days.
            Assert.Equal("ADM ACC", rows[0].DepartmentCode + " " + rows[0].SectionCode);
            Assert.Equal(Enumerable.Repeat("PRD PKG", 4), rows.Where(r => r.EmployeeCode == "E3").Select(r => r.DepartmentCode + " " + r.SectionCode));
        }

        [Fact]
        public void MonthlyWiseReportAllowsTheLateArrivalAndMarksEveryDay()
        {
            // Covers the same 24 employee-days as the summary report.
            var rows = new SMonthlyWiseReport().Get(Mon, Thu, Employees()).Data;
            Assert.Equal(24, rows.Count);
            // Differs from the summary report in the leave name, which is the full leave-type
            // name, and in E6's Tuesday, which is remarked Manual because of its manual punch.
            Assert.Equal(new[] {
                "E1 04/03/2024 09:00-17:00 09:12-16:45 00:07 00:00 00:05 00:00 - Present",
                "E1 05/03/2024 09:00-17:00 00:00-00:00 00:00 00:00 00:00 00:00 Casual Leave Leave",
                "E4 05/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Weekend",
                "E5 05/03/2024 22:00-06:00 22:10-06:00 00:10 00:00 00:00 00:00 - Present",
                "E6 05/03/2024 09:00-17:00 09:25-17:30 00:15 00:00 00:00 00:30 - Manual",
                "E2 05/03/2024 07:00-15:00 07:00-15:00 00:00 00:00 00:00 00:00 [OO] Bank visit [OO] Bank visit",
                "E3 05/03/2024 09:00-17:00 08:50-17:05 00:00 00:10 00:00 00:05 - Present",
                "E1 06/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 Holi Holiday",
                "E1 07/03/2024 00:00-00:00 00:00-00:00 00:00 00:00 00:00 00:00 - Weekend" }, rows.Where(r => r.EmployeeCode == "E1" || r.WorkDate == "05/03/2024").Select(Row));
            Assert.Equal("ADM Admin", rows[0].DepartmentCode + " " + rows[0].DepartmentName);
        }

        [Fact]
        public void MultiPunchReportListsTheKeptPunchesOfEachDay()
        {
            // PunchTime lists a day's punches, each preceded by a comma. Deleted punches are
            // absent, and so are E2's 06:53 and E5's 22:13. E5's Monday holds only its lone 22:05.
            Assert.Equal(new[] {
                "E1 04/03/2024 ,09:12,16:45", "E4 04/03/2024 ", "E5 04/03/2024 ,22:05", "E6 04/03/2024 ", "E2 04/03/2024 ,06:50,15:20", "E3 04/03/2024 ",
                "E1 05/03/2024 ", "E4 05/03/2024 ", "E5 05/03/2024 ,06:02,22:10", "E6 05/03/2024 ,09:25,17:30", "E2 05/03/2024 ", "E3 05/03/2024 ,08:50,17:05" },
                new SMonthlyWiseReport().GetMultiPunch(Mon, Tue, Employees()).Data.Select(r => r.EmployeeCode + " " + r.WorkDate + " " + r.PunchTime));
        }

        [Fact]
        public void DynamicShiftReportPairsThePunchesAndRemarksOfficeOutAndLeave()
        {
            // The columns are planned hours, first in-out pair, total, overtime (OT) and shortfall
            // (ST). E1 worked 07:33 of 8 hours, 00:27 short. E2's 06:50 to 15:20 is 08:30, 00:30
            // over. E5's Tuesday 06:02 to 22:10 is 16:08, 08:08 over. A missing out punch counts
            // nothing and leaves the full 8 hours short. Leave appears as code and name, and
            // office-out as its text.
            Assert.Equal(new[] {
                "E1 04/03/2024 08:00 09:12-16:45 07:33 00:00 00:27 Present",
                "E4 04/03/2024 00:00 - 00:00 00:00 00:00 Absent",
                "E5 04/03/2024 08:00 22:05- 00:00 00:00 08:00 Absent",
                "E6 04/03/2024 08:00 - 00:00 00:00 08:00 Absent",
                "E2 04/03/2024 08:00 06:50-15:20 08:30 00:30 00:00 Present",
                "E3 04/03/2024 00:00 - 00:00 00:00 00:00 Absent",
                "E1 05/03/2024 08:00 - 00:00 00:00 08:00 CL - (Casual Leave)",
                "E4 05/03/2024 00:00 - 00:00 00:00 00:00 Weekend",
                "E5 05/03/2024 08:00 06:02-22:10 16:08 08:08 00:00 Present",
                "E6 05/03/2024 08:00 09:25-17:30 08:05 00:05 00:00 Present",
                "E2 05/03/2024 08:00 - 00:00 00:00 08:00 [OO] Bank visit",
                "E3 05/03/2024 08:00 08:50-17:05 08:15 00:15 00:00 Present" },
                new SMonthlyWiseReport().GetDynamicShiftReport(Mon, Tue, Employees()).Data.Select(r => string.Join(" ", r.EmployeeCode, r.WorkDate, r.PlannedHours, r.In1 + "-" + r.Out1, r.TotalHours, r.OT, r.ST, r.Remarks)));
        }

        /// <summary>
        /// Flattens a report row for comparison, writing a null leave name as "-".
        /// </summary>
        static string Row(AttendanceReportDetailViewModel r)
        {
            return string.Join(" ", r.EmployeeCode, r.WorkDate, r.PlannedTimeIn + "-" + r.PlannedTimeOut, r.ActualTimeIn + "-" + r.ActualTimeOut, r.LateIn, r.EarlyIn, r.EarlyOut, r.LateOut, r.LeaveName ?? "-", r.Remark);
        }

        static List<EEmployee> Employees()
        {
            // All seeded employees in Id order, the list the range reports are given.
            return new DalvovanDBContext().Employee.OrderBy(e => e.Id).ToList();
        }
    }
}
