/*
 * Checks the employee-side services: employee add, update and remove with duplicate device-code
 * rejection, and building employees from spreadsheet rows by resolving grade group, category and
 * branch codes. It also covers creating or renaming employees by device code, shift and weekly-off
 * lists, manual punches and office outings that must stay in step with the punch log, and daily
 * and weekly rosters. Tests seed lookup rows, call the services, then read back lists or the punch
 * log. ConversionTests checks the DistinctBy helper on its own, with no database.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.HumanResource.Management;
using Pelvavio.HumanResource.Management.Entries;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Pelvavio.Tests
{
    public class EmployeeEntryServiceTests : DatabaseTest
    {
        /// <summary>
        /// Base time of 09:00. The 30-minute and hour offsets below show up in LogLines as 09:30,
        /// 10:00 and 11:00.
        /// </summary>
        static readonly DateTime At = new DateTime(2024, 1, 5, 9, 0, 0);

        /// <summary>
        /// Turns each punch-log row into "enroll HH:mm remark", so a whole log can be compared in
        /// one assertion, e.g. "9 09:00 Manual".
        /// </summary>
        static List<string> LogLines()
        {
            return Logs().Select(x => x.EnrollId + " " + x.DateTime.ToString("HH:mm") + " " + x.Remark).ToList();
        }

        [Fact]
        public void EmployeeAddRefusesADuplicateDeviceCodeThenUpdateAndRemove()
        {
            // BranchId and CategoryId of 0 come back as null. Employee services report Ok, where
            // the device and entry services report Success.
            var added = new SEmployee().Add(new EEmployee { Code = "E1", Name = "Ram", DeviceCode = 5, BranchId = 0, CategoryId = 0 });
            Assert.Equal(ResultStatus.Ok, added.Status);
            Assert.Null(added.Data.BranchId);
            Assert.Null(added.Data.CategoryId);
            // Same DeviceCode 5 under a different Code is refused with Error, the message
            // "Duplicate Device Id" and null Data.
            var duplicate = new SEmployee().Add(new EEmployee { Code = "E2", Name = "Hari", DeviceCode = 5 });
            Assert.Equal(ResultStatus.Error, duplicate.Status);
            Assert.Equal("Duplicate Device Id", duplicate.Message);
            Assert.Null(duplicate.Data);
            var service = new SEmployee();
            var employee = service.Find(added.Data.Id);
            employee.Name = "Shyam";
            Assert.Equal(ResultStatus.Ok, service.Update(employee).Status);
            Assert.Equal("Shyam", new SEmployee().List().Data.Single().Name);
            // An id with no employee gives null rather than an exception.
            Assert.Null(new SEmployee().Find(added.Data.Id + 1));
            Assert.Equal(ResultStatus.Ok, new SEmployee().Remove(new EEmployee { Id = added.Data.Id }).Status);
            Assert.Empty(new SEmployee().List().Data);
        }

        [Fact]
        public void GetEmployeeToSaveJoinsGradeGroupInnerAndCategoryBranchLeft()
        {
            var grade = Save(Grade("1"));
            var category = Save(new ECategory { Code = "C1", Name = "Cat" });
            var branch = Save(new EBranch { Code = "B1", Name = "Branch" });
            // Row 1 matches every code. Row 2 matches the grade but not the category C9 or branch
            // B9, and row 3 has an unknown grade G9. The expected result treats grade as a
            // required match and category and branch as optional.
            var rows = new List<EmployeExcellFormat>
            {
                new EmployeExcellFormat { UserId = 1, IdCardNo = "A1", Name = "Ram", GradeGroupCode = "G1", CategoryCode = "C1", BranchCode = "B1", ShiftTypeCode = 2, Mobile = "98", Email = "r@x", PAddress = "P", TAddress = "T" },
                new EmployeExcellFormat { UserId = 2, IdCardNo = "A2", Name = "Hari", GradeGroupCode = "G1", CategoryCode = "C9", BranchCode = "B9" },
                new EmployeExcellFormat { UserId = 3, IdCardNo = "A3", Name = "Sita", GradeGroupCode = "G9", CategoryCode = "C1", BranchCode = "B1" }
            };
            // Code comes from IdCardNo and DeviceCode from UserId. Row 3 is dropped, and row 2
            // stays with category and branch 0.
            var list = new SEmployee().getEmployeeToSave(rows);
            Assert.Equal(new[] { "A1 1 Ram", "A2 2 Hari" }, list.Select(x => x.Code + " " + x.DeviceCode + " " + x.Name));
            Assert.All(list, x => Assert.Equal(grade.Id, x.GradeGroupId));
            Assert.Equal(new int?[] { category.Id, 0 }, list.Select(x => x.CategoryId));
            Assert.Equal(new int?[] { branch.Id, 0 }, list.Select(x => x.BranchId));
            var first = list[0];
            // ShiftTypeCode becomes ShiftTypeId, TwoPunch is set true, and TAddress and PAddress
            // go to TemporaryAddress and PermanentAddress.
            Assert.Equal(new object[] { 2, true, "98", "r@x", "T", "P" }, new object[] { first.ShiftTypeId, first.TwoPunch, first.Mobile, first.Email, first.TemporaryAddress, first.PermanentAddress });
            // list[1] has CategoryId 0, which reads back as null after Add, the same 0-to-null
            // rule checked earlier in this file.
            Assert.Equal(ResultStatus.Ok, new SEmployee().Add(list[1]).Status);
            Assert.Null(new SEmployee().Find(list[1].Id).CategoryId);
        }

        [Fact]
        public void UpdateNameRenamesOrCreatesWithTheFirstShiftGradeCategoryAndBranch()
        {
            var grade = Save(Grade("1"));
            // Two shifts exist, and the new employee gets the first one, S1.
            var shift = Save(new EShift { ShiftPosition = "", Code = "S1", Name = "Day" });
            Save(new EShift { ShiftPosition = "", Code = "S2", Name = "Night" });
            var category = Save(new ECategory { Code = "C1" });
            var branch = Save(new EBranch { Code = "B1" });
            Save(new EEmployee { Code = "E7", Name = "Emp7", DeviceCode = 7, GradeGroupId = grade.Id, CategoryId = category.Id, BranchId = branch.Id });
            // Device code 7 exists, so only its name changes and its grade, category and branch
            // stay. Code 42 does not exist, so the next call creates "42"/42 with the first grade
            // group, category, branch and shift, TwoPunch true and a join date of today.
            new SEmployee().UpdateName(7, "Renamed");
            new SEmployee().UpdateName(42, "New");
            var all = new SEmployee().List().Data.OrderBy(x => x.Id).ToList();
            Assert.Equal(new[] { "E7 7 Renamed", "42 42 New" }, all.Select(x => x.Code + " " + x.DeviceCode + " " + x.Name));
            var created = all[1];
            Assert.Equal(new int?[] { grade.Id, category.Id, branch.Id, shift.Id }, new[] { created.GradeGroupId, created.CategoryId, created.BranchId, created.ShiftTypeId });
            Assert.True(created.TwoPunch);
            Assert.Equal(new int?[] { grade.Id, category.Id, branch.Id }, new[] { all[0].GradeGroupId, all[0].CategoryId, all[0].BranchId });
            // The join date is compared by date only, since the stored value carries a time of
            // day.
            Assert.Equal(DateTime.Today, created.DateOfJoin.Value.Date);
        }

        [Fact]
        public void ShiftListRemoveByEmployeeAndWeeklyOffUpsertAndRemoveByEmployee()
        {
            var a = Emp(1);
            var b = Emp(2);
            var shift = Save(new EShift { ShiftPosition = "", Code = "S1" });
            var shifts = new SEmployeeShitList();
            // Employee a gets two shift entries and b gets one. RemoveByEmployee(a.Id) deletes
            // both of a's and leaves only kept.
            shifts.Add(new EEmployeeShitList { EmployeeId = a.Id, ShiftId = shift.Id, AfterDays = 3 });
            shifts.Add(new EEmployeeShitList { EmployeeId = a.Id, ShiftId = shift.Id, AfterDays = 4 });
            var kept = shifts.Add(new EEmployeeShitList { EmployeeId = b.Id, ShiftId = shift.Id, AfterDays = 5 }).Data;
            Assert.Equal(ResultStatus.Ok, new SEmployeeShitList().RemoveByEmployee(a.Id).Status);
            Assert.Equal(new[] { kept.Id }, new SEmployeeShitList().List().Data.Select(x => x.Id));

            var offs = new SEmployeeWOList();
            // Weekly offs are a/6, a/0 and b/6.
            offs.Add(new EEmployeeWOList { EmployeeId = a.Id, OffDayId = 6 });
            offs.Add(new EEmployeeWOList { EmployeeId = a.Id, OffDayId = 0 });
            var keptOff = offs.Add(new EEmployeeWOList { EmployeeId = b.Id, OffDayId = 6 }).Data;
            // Adding b/6 again creates no row; it sets AfterDays 2 on the existing b/6 row, so
            // three rows remain with AfterDays 0, 0, 2 in id order.
            new SEmployeeWOList().Add(new EEmployeeWOList { EmployeeId = b.Id, OffDayId = 6, AfterDays = 2 });
            Assert.Equal(new[] { 0, 0, 2 }, new SEmployeeWOList().List().Data.OrderBy(x => x.Id).Select(x => x.AfterDays));
            // Remove takes an employee id and deletes all of a's off days, leaving keptOff.
            new SEmployeeWOList().Remove(a.Id);
            Assert.Equal(new[] { keptOff.Id }, new SEmployeeWOList().List().Data.Select(x => x.Id));
        }

        [Fact]
        public void ManualPunchAddUpdateRemoveKeepThePunchLogInStep()
        {
            var emp = Emp(9);
            var service = new SManualPunch();
            // Add also writes a log row for device code 9 at 09:00, remarked "Manual" rather than
            // with the punch's own remark.
            var punch = service.Add(new EManualPunch { EmployeeId = emp.Id, DateTime = At, Remark = "forgot" }).Data;
            Assert.Equal(new[] { "9 09:00 Manual" }, LogLines());
            punch.DateTime = At.AddMinutes(30);
            punch.Remark = "late card";
            // The second argument is the old time used to find the log row. That row moves to
            // 09:30 and takes the new remark "late card".
            Assert.Equal(ResultStatus.Success, service.Update(punch, At).Status);
            Assert.Equal(new[] { "9 09:30 late card" }, LogLines());
            // Remove with the current time 09:30 deletes both the punch and its log row.
            Assert.Equal(ResultStatus.Success, service.Remove(punch, At.AddMinutes(30)).Status);
            Assert.Empty(new SManualPunch().List().Data);
            Assert.Empty(LogLines());
        }

        [Fact]
        public void ManualPunchOneArgumentFormsLeaveTheLogAndUpdateWithNoLogRowAddsOne()
        {
            var emp = Emp(9);
            var punch = new SManualPunch().Add(new EManualPunch { EmployeeId = emp.Id, DateTime = At, Remark = "r" }).Data;
            // The one-argument Update changes the punch but leaves the log row at 09:00.
            new SManualPunch().Update(new EManualPunch { Id = punch.Id, EmployeeId = emp.Id, DateTime = At.AddHours(1), Remark = "r2" });
            Assert.Equal("r2", new SManualPunch().List().Data.Single().Remark);
            // The old time 10:00 matches no log row, because the log still sits at 09:00, so a new
            // row is added at 11:00 remarked "Manual", as Add does.
            new SManualPunch().Update(new EManualPunch { Id = punch.Id, EmployeeId = emp.Id, DateTime = At.AddHours(2), Remark = "r3" }, At.AddHours(1));
            Assert.Equal(new[] { "9 09:00 Manual", "9 11:00 Manual" }, LogLines());
            // One-argument Remove deletes the punch and leaves both log rows.
            new SManualPunch().Remove(new EManualPunch { Id = punch.Id });
            Assert.Empty(new SManualPunch().List().Data);
            Assert.Equal(2, LogLines().Count);
        }

        [Fact]
        public void OfficeInOutAddUpdateRemoveBothForms()
        {
            var emp = Emp(3);
            // Outings run 09–10 and 12–13. The first is updated with the one-argument form to end
            // at 11; the second with the two-argument form, given its old From of 12:00, to 14–15.
            var first = new SOfficeInOut().Add(new EOfficeOut { EmployeeId = emp.Id, From = At, To = At.AddHours(1), Remark = "bank" }).Data;
            var second = new SOfficeInOut().Add(new EOfficeOut { EmployeeId = emp.Id, From = At.AddHours(3), To = At.AddHours(4) }).Data;
            new SOfficeInOut().Update(new EOfficeOut { Id = first.Id, EmployeeId = emp.Id, From = At, To = At.AddHours(2), Remark = "tax" });
            new SOfficeInOut().Update(new EOfficeOut { Id = second.Id, EmployeeId = emp.Id, From = At.AddHours(5), To = At.AddHours(6), Remark = "site" }, At.AddHours(3));
            Assert.Equal(new[] { "tax 11", "site 15" }, new SOfficeInOut().List().Data.OrderBy(x => x.Id).ToList().Select(x => x.Remark + " " + x.To.ToString("HH")));
            Assert.Equal(ResultStatus.Success, new SOfficeInOut().Remove(new EOfficeOut { Id = first.Id }).Status);
            Assert.Equal(ResultStatus.Success, new SOfficeInOut().Remove(new EOfficeOut { Id = second.Id }, At).Status);
            Assert.Empty(new SOfficeInOut().List().Data);
        }

        [Fact]
        public void RosterAddRangeAndRemoveByEmployeeShiftAndDate()
        {
            var emp = Emp(4);
            var day = Save(new EShift { ShiftPosition = "", Code = "D" });
            var night = Save(new EShift { ShiftPosition = "", Code = "N" });
            // Rows are day on the 5th, night on the 5th and day on the 6th.
            new SRoster().AddRange(new List<ERoster>
            {
                new ERoster { EmployeeId = emp.Id, ShiftId = day.Id, Date = At.Date },
                new ERoster { EmployeeId = emp.Id, ShiftId = night.Id, Date = At.Date },
                new ERoster { EmployeeId = emp.Id, ShiftId = day.Id, Date = At.Date.AddDays(1) }
            });
            // Remove matches employee, shift and date together, so only day on the 5th goes. Night
            // on the 7th matches nothing, leaving "N 5" and "D 6"; Shift.Code being readable shows
            // List loads each roster's shift.
            Assert.Equal(ResultStatus.Success, new SRoster().Remove(new ERoster { EmployeeId = emp.Id, ShiftId = day.Id, Date = At.Date }).Status);
            new SRoster().Remove(new ERoster { EmployeeId = emp.Id, ShiftId = night.Id, Date = At.Date.AddDays(2) });
            Assert.Equal(new[] { "N 5", "D 6" }, new SRoster().List().Data.OrderBy(x => x.Id).ToList().Select(x => x.Shift.Code + " " + x.Date.Day));
        }

        [Fact]
        public void WeeklyRosterAddRangeListRemoveAndRemoveAll()
        {
            var a = Emp(1);
            var b = Emp(2);
            var shift = Save(new EShift { ShiftPosition = "", Code = "D" });
            new SRoster().AddWeeklyRosterRange(new List<EWeeklyRoster>
            {
                new EWeeklyRoster { EmployeeId = a.Id, ShiftId = shift.Id, Day = Day.Sunday },
                new EWeeklyRoster { EmployeeId = a.Id, ShiftId = shift.Id, Day = Day.Monday },
                new EWeeklyRoster { EmployeeId = b.Id, ShiftId = shift.Id, Day = Day.Sunday }
            });
            // Only a's Monday row matches and is removed.
            new SRoster().RemoveWeekly(new EWeeklyRoster { EmployeeId = a.Id, ShiftId = shift.Id, Day = Day.Monday });
            Assert.Equal(new[] { a.Id + " Sunday", b.Id + " Sunday" }, new SRoster().GetWeeklyRoster().Data.OrderBy(x => x.Id).ToList().Select(x => x.EmployeeId + " " + x.Day));
            // RemoveAllWeekly deletes every weekly row of employee a, leaving b's Sunday.
            Assert.Equal(ResultStatus.Success, new SRoster().RemoveAllWeekly(a.Id).Status);
            Assert.Equal(new[] { b.Id }, new SRoster().GetWeeklyRoster().Data.Select(x => x.EmployeeId));
        }
    }

    public class ConversionTests
    {
        [Fact]
        public void DistinctByKeepsTheFirstElementOfEachKey()
        {
            var words = new[] { "apple", "avocado", "banana", "blueberry", "cherry" };
            // Keyed by first letter, the first element in input order wins: apple over avocado,
            // banana over blueberry.
            Assert.Equal(new[] { "apple", "banana", "cherry" }, Conversion.DistinctBy(words, w => w[0]));
        }
    }
}
