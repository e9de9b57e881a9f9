/*
 * Exercises the leave and holiday services against a database. Employees, leave types and accruals
 * are built through the DatabaseTest helpers or through the services, then read back through fresh
 * service instances. Each test pins one contract: which leave types an employee sees and with what
 * balance, and how holiday-employee links are replaced or kept on update. The others check how
 * logged leave days lower the remaining balance, how a leave type's weekly-off and holiday flags
 * are read, and which moments count as an employee's holiday. A new service object is made for
 * almost every call, so each step of a test goes through its own instance.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.HumanResources.Leave.Management.Entries;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Pelvavio.Tests
{
    public class LeaveServiceTests : DatabaseTest
    {
        /// <summary>
        /// Midnight of the given day in one fixed January, so tests can write holiday and leave
        /// ranges as plain day numbers.
        /// </summary>
        static DateTime Jan(int day)
        {
            return new DateTime(2024, 1, day);
        }

        /// <summary>
        /// Reads every holiday-employee link in Id order as "holidayId:employeeId". The first
        /// ToList runs the query before the string concatenation, so the concatenation happens in
        /// memory rather than inside the SQL query.
        /// </summary>
        static List<string> Links()
        {
            using (var db = new DalvovanDBContext())
            {
                return db.HolidayEmployee.OrderBy(x => x.Id).ToList().Select(x => x.HolidayId + ":" + x.EmployeeId).ToList();
            }
        }

        [Fact]
        public void PopulateLeaveListGivesEveryLeaveTypeWithTheEmployeesBalance()
        {
            var ram = Emp(1);
            var hari = Emp(2);
            var sick = Save(new ELeaveMaster { Code = "SL", Name = "Sick" });
            var home = Save(new ELeaveMaster { Code = "HL", Name = "Home" });
            var accrual = new SAccrual().Add(new EAccrual { EmployeeId = ram.Id, LeaveMasterId = sick.Id, OpeningBalance = 5.5m }).Data;
            // This accrual belongs to the second employee, so it must not show up in the first
            // employee's list below.
            new SAccrual().Add(new EAccrual { EmployeeId = hari.Id, LeaveMasterId = home.Id, OpeningBalance = 9m });
            var list = new SAccrual().PopulateLeaveList(ram.Id).OrderBy(x => x.LeaveMasterId).ToList();
            // Only the sick accrual (5.5) belongs to the first employee, so sick comes back with
            // its stored Id and balance. Home has only the other employee's 9, so it comes back as
            // an unsaved placeholder with Id 0 and balance 0.
            Assert.Equal(new[] { accrual.Id + " Sick 5.5", "0 Home 0" }, list.Select(x => x.Id + " " + x.LeaveMaster.Name + " " + x.OpeningBalance.ToString("0.##")));
            // Placeholders are also stamped with the requested employee id.
            Assert.All(list, x => Assert.Equal(ram.Id, x.EmployeeId));
        }

        [Fact]
        public void HolidayAddUpdateWithEmployeesListRemoveAndAddRange()
        {
            var ram = Emp(1);
            var hari = Emp(2);
            var sita = Emp(3);
            var service = new SHoliday();
            // Adding with an employee list creates one link per listed employee. The second
            // holiday below is added without a list and gets no links.
            var dashain = service.Add(new EHoliday { Name = "Dashain", BeginDate = Jan(5), EndDate = Jan(7) }, new List<EEmployee> { ram, hari }).Data;
            var tihar = new SHoliday().Add(new EHoliday { Name = "Tihar", BeginDate = Jan(9), EndDate = Jan(9) }).Data;
            Assert.Equal(new[] { dashain.Id + ":" + ram.Id, dashain.Id + ":" + hari.Id }, Links());
            // Updating with a list replaces the holiday's links: both earlier links are gone and
            // only the third employee's remains.
            new SHoliday().Update(new EHoliday { Id = dashain.Id, Name = "Dashain2", BeginDate = Jan(5), EndDate = Jan(8) }, new List<EEmployee> { sita });
            // Update without an employee list, on a holiday that has no links.
            new SHoliday().Update(new EHoliday { Id = tihar.Id, Name = "Tihar2", BeginDate = Jan(9), EndDate = Jan(9) });
            Assert.Equal(new[] { dashain.Id + ":" + sita.Id }, new SHoliday().ListHolidayEmployee().Data.Select(x => x.HolidayId + ":" + x.EmployeeId));
            new SHoliday().AddRange(new List<EHoliday> { new EHoliday { Name = "Holi", BeginDate = Jan(20), EndDate = Jan(20) } });
            Assert.Equal(ResultStatus.Successful, new SHoliday().Remove(new EHoliday { Id = tihar.Id }).Status);
            // After AddRange and Remove, the list holds the renamed first holiday, with its end
            // day moved to 8, and the range-added one.
            Assert.Equal(new[] { "Dashain2 8", "Holi 20" }, new SHoliday().List().Data.OrderBy(x => x.Id).ToList().Select(x => x.Name + " " + x.EndDate.Day));
        }

        [Fact]
        public void LeaveApplicationLogsItsDaysAndRemainingLeaveIsOpeningLessLoggedDays()
        {
            var ram = Emp(1);
            var sick = Save(new ELeaveMaster { Code = "SL", Name = "Sick" });
            var home = Save(new ELeaveMaster { Code = "HL", Name = "Home" });
            // Two accruals on the same leave type add up, so the opening total for sick leave is
            // 10 + 2.5 = 12.5.
            Save(new EAccrual { EmployeeId = ram.Id, LeaveMasterId = sick.Id, OpeningBalance = 10m });
            Save(new EAccrual { EmployeeId = ram.Id, LeaveMasterId = sick.Id, OpeningBalance = 2.5m });
            Save(new EAccrual { EmployeeId = ram.Id, LeaveMasterId = home.Id, OpeningBalance = 7m });
            // Midnight on the 3rd to noon on the 5th is logged as 3 days in one log row for this
            // application. 12.5 less 3 gives the 9.5 asserted below.
            var application = new SLeaveApplication().Add(new ELeaveApplication { EmployeeId = ram.Id, LeaveMasterId = sick.Id, From = Jan(3), To = Jan(5).AddHours(12) }).Data;
            // 14:00 on the 8th to 10:00 on the 10th touches three days; 7 less 3 gives the 4
            // asserted for home leave.
            new SLeaveApplication().Add(new ELeaveApplication { EmployeeId = ram.Id, LeaveMasterId = home.Id, From = Jan(8).AddHours(14), To = Jan(10).AddHours(10) });
            Assert.Equal(new[] { 3 }, new SleaveApplitaionLog().List().Data.Where(x => x.LeaveApplicationId == application.Id).Select(x => x.LeaveCount));
            Assert.Equal(9.5m, new SLeaveApplication().GetRemainingLeave(ram.Id, sick.Id).Data);
            // Shrinking the application to one day leaves the balance at 9.5, so the remaining
            // leave still reflects the 3 days logged when it was added.
            new SLeaveApplication().Update(new ELeaveApplication { Id = application.Id, EmployeeId = ram.Id, LeaveMasterId = sick.Id, From = Jan(3), To = Jan(3) });
            Assert.Equal(9.5m, new SLeaveApplication().GetRemainingLeave(ram.Id, sick.Id).Data);
            Assert.Equal(4m, new SLeaveApplication().GetRemainingLeave(ram.Id, home.Id).Data);
            // Removing the sick application leaves only the home one in the list.
            new SLeaveApplication().Remove(new ELeaveApplication { Id = application.Id });
            Assert.Equal(1, new SLeaveApplication().List().Data.Count());
        }

        [Fact]
        public void LeaveLogAddUpdateRemoveChangeTheBalance()
        {
            var ram = Emp(1);
            var sick = Save(new ELeaveMaster { Code = "SL", Name = "Sick" });
            Save(new EAccrual { EmployeeId = ram.Id, LeaveMasterId = sick.Id, OpeningBalance = 10m });
            // Saved directly rather than through the service, so no log row exists yet and the
            // only days taken are the ones logged below.
            var application = Save(new ELeaveApplication { EmployeeId = ram.Id, LeaveMasterId = sick.Id, From = Jan(3), To = Jan(3) });
            var log = new SleaveApplitaionLog().Add(new EleaveApplicationLog { LeaveApplicationId = application.Id, LeaveCount = 4 }).Data;
            // Remaining leave is opening balance less logged days: 10 less 4 is 6. After the count
            // changes to 1 it is 9, and after the log is removed it is back to 10.
            Assert.Equal(6m, new SLeaveApplication().GetRemainingLeave(ram.Id, sick.Id).Data);
            new SleaveApplitaionLog().Update(new EleaveApplicationLog { Id = log.Id, LeaveApplicationId = application.Id, LeaveCount = 1 });
            Assert.Equal(9m, new SLeaveApplication().GetRemainingLeave(ram.Id, sick.Id).Data);
            Assert.Equal(ResultStatus.Successful, new SleaveApplitaionLog().Remove(new EleaveApplicationLog { Id = log.Id }).Status);
            Assert.Equal(10m, new SLeaveApplication().GetRemainingLeave(ram.Id, sick.Id).Data);
        }

        [Fact]
        public void PopulateLeaveMasterReadsWeeklyOffOrHolidayFlag()
        {
            var weekly = new SLeaveMaster().Add(new ELeaveMaster { Code = "W", Name = "W", WeeklyOffInclude = true }).Data;
            var holiday = new SLeaveMaster().Add(new ELeaveMaster { Code = "H", Name = "H", HolidayInclude = true }).Data;
            var service = new SLeaveMaster();
            // The second argument picks the flag: 1 reads WeeklyOffInclude and 0 reads
            // HolidayInclude, so each master answers true only for its own flag. 2 gives false for
            // the weekly master, and an Id past the last added master gives false.
            Assert.Equal(new[] { true, false, false, true, false }, new[]
            {
                service.PopulateLeaveMaster(weekly.Id, 1), service.PopulateLeaveMaster(weekly.Id, 2),
                service.PopulateLeaveMaster(holiday.Id, 1), service.PopulateLeaveMaster(holiday.Id, 0),
                service.PopulateLeaveMaster(holiday.Id + 1, 1)
            });
        }

        [Fact]
        public void GetIsHolidayCountsBothEndDatesOfTheEmployeesHolidays()
        {
            var ram = Emp(1);
            var hari = Emp(2);
            new SHoliday().Add(new EHoliday { Name = "Dashain", BeginDate = Jan(5), EndDate = Jan(7) }, new List<EEmployee> { ram });
            var service = new SLeaveMaster();
            // Both end dates count as whole days. 23:00 on the 4th and midnight on the 8th fall
            // outside, while 10:00 on the 5th and 23:00 on the 7th fall inside. The second
            // employee has no link to the holiday, so a day inside it is still false for them.
            Assert.Equal(new[] { false, true, true, false, false }, new[]
            {
                service.GetIsHoliday(ram.Id, Jan(4).AddHours(23)), service.GetIsHoliday(ram.Id, Jan(5).AddHours(10)),
                service.GetIsHoliday(ram.Id, Jan(7).AddHours(23)), service.GetIsHoliday(ram.Id, Jan(8)),
                service.GetIsHoliday(hari.Id, Jan(6))
            });
        }
    }
}
