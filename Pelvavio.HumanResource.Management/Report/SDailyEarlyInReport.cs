/*
 * Builds a one-day attendance report that puts each employee's planned shift times beside the
 * first and last punches logged that day. Get loads every employee and splits them into three
 * groups by ShiftTypeId. Each group takes its planned times from a different source: the employee
 * shift list, the dated roster, or the weekly roster for that weekday. Every row then passes
 * through calculateRemaining, which fills in actual times from the punch log and, for rows marked
 * absent, tags leave, holiday or weekend. All queries share one context created with the report
 * object.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;

namespace Pelvavio.HumanResource.Management.Report
{
    public class SDailyEarlyInReport
    {
        /// <summary>
        /// The one context used by Get and calculateRemaining for every query; it lives as long as
        /// this report object.
        /// </summary>
        private DalvovanDBContext db;
        public SDailyEarlyInReport()
        {
            this.db = new DalvovanDBContext();
        }
        
        /// <summary>
        /// Returns rows for FromDate, added in group order: shift-list employees, then roster
        /// employees, then weekly-roster employees. Database filters compare truncated dates, so
        /// only the calendar day of FromDate matters to them.
        /// </summary>
        public ServiceResult<List<AttendanceReportDetailViewModel>> Get(DateTime FromDate)
        {
            var reportData = new List<AttendanceReportDetailViewModel>();
            // All employees are loaded into memory once, so the grouping and the join below run in
            // memory rather than in SQL.
            var employees = db.Employee.ToList();

            // The None group compares the nullable ShiftTypeId directly, so an employee with no
            // shift type never lands here. The other two groups use GetValueOrDefault, so such an
            // employee falls into whichever of Normal or Night has the value 0, if either does.
            var shiftListEmployees = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.None).ToList();
            var rosterEmployees = employees.Where(x => x.ShiftTypeId.GetValueOrDefault() == (int)ShiftTypes.Normal).ToList();
            var weeklyRosterEmployees = employees.Where(x => x.ShiftTypeId.GetValueOrDefault() == (int)ShiftTypes.Night).ToList();

            // Left join against the full shift list. An employee with several shift-list entries
            // yields several rows. One with none gets a newly constructed placeholder entry, and
            // when its Shift is null the planned times become "00:00".
            var genEmployeeList = (from c in shiftListEmployees
                                   join d in db.EmployeeShitList.ToList() on c.Id equals d.EmployeeId into joined
                                   from j in joined.DefaultIfEmpty(new EEmployeeShitList())
                                   select new MonthlyWiseReport()
                                   {
                                       // Department code and name fall back to empty strings when
                                       // the employee has no grade group.
                                       EmployeeId = c.Id,
                                       EmployeeDeviceCode = c.DeviceCode,
                                       MobileNo = c.Mobile,
                                       EmployeeCode = c.Code,
                                       EmployeeName = c.Name,
                                       NoPunch = c.NoPunch,
                                       SinglePunch = c.singelPunch,
                                       TwoPunch = c.TwoPunch,
                                       MultiplePunch = c.MultiplePunch,
                                       FourPunch = c.fourPunch,
                                       DepartmentCode = c.GradeGroup == null ? "" : c.GradeGroup.Section.Department.Code,
                                       DepartmentName = c.GradeGroup == null ? "" : c.GradeGroup.Section.Department.Name,
                                       PlannedTimeIn = j.Shift == null ? "00:00" : j.Shift.StartTime.ToString("hh\\:mm"),
                                       PlannedTimeOut = j.Shift == null ? "00:00" : j.Shift.EndTime.ToString("hh\\:mm"),
                                       EnableFixedOvertimeOnHoliday = c.EnableFixedOvertimeOnHoliday,
                                       FixedOverTimeLength = c.FixedOverTimeLength,
                                       AllowedLateArrival = c.AllowedLateArrival ?? TimeSpan.FromMinutes(0),
                                       AllowedEarlyDeparture = c.AllowedEarlyDeparture ?? TimeSpan.FromMinutes(0),
                                       MaximumAllowedOverTime = c.MaximumAllowedOverTime,
                                       AllowOverTime = c.AllowOverTime,
                                   }).ToList();

            foreach (var each in genEmployeeList)
            {
                var eachRow = new MonthlyWiseReport()
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = each.EmployeeId,
                    EmployeeDeviceCode = each.EmployeeDeviceCode,
                    EmployeeCode = each.EmployeeCode,
                    EmployeeName = each.EmployeeName,
                    DepartmentCode = each.DepartmentCode,
                    DepartmentName = each.DepartmentName,
                    PlannedTimeIn = each.PlannedTimeIn,
                    PlannedTimeOut = each.PlannedTimeOut,
                    NoPunch = each.NoPunch,
                    SinglePunch = each.SinglePunch,
                    TwoPunch = each.TwoPunch,
                    MultiplePunch = each.MultiplePunch,
                    FourPunch = each.FourPunch,
                    EnableFixedOvertimeOnHoliday = each.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = each.FixedOverTimeLength,
                    AllowedLateArrival = each.AllowedLateArrival,
                    AllowedEarlyDeparture = each.AllowedEarlyDeparture,
                    MaximumAllowedOverTime = each.MaximumAllowedOverTime,
                    AllowOverTime = each.AllowOverTime,
                };
                // calculateRemaining parses WorkDate back into a date, so WorkDate must be set on
                // the row before this call.
                calculateRemaining(eachRow, FromDate);
                reportData.Add(eachRow);
            }

            foreach (var item in rosterEmployees)
            {
                // One query per roster employee picks the first roster entry whose date matches
                // FromDate. Without one, planned times stay "00:00", which calculateRemaining
                // later reads as a weekend for an absent employee.
                var RosterAttendance = db.Roster.Where(x => x.EmployeeId == item.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();
                // ShiftTypeId uses Normal when the employee's value is null, so a null-typed
                // employee reaching this loop is recorded as Normal.
                var eachRow = new MonthlyWiseReport()
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = item.Id,
                    EmployeeCode = item.Code,
                    EmployeeName = item.Name,
                    EmployeeDeviceCode = item.DeviceCode,
                    DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                    DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                    ShiftTypeId = item.ShiftTypeId.GetValueOrDefault((int)ShiftTypes.Normal),
                    PlannedTimeIn = RosterAttendance == null ? "00:00" : RosterAttendance.Shift.StartTime.ToString("hh\\:mm"),
                    PlannedTimeOut = RosterAttendance == null ? "00:00" : RosterAttendance.Shift.EndTime.ToString("hh\\:mm"),
                    NoPunch = item.NoPunch,
                    SinglePunch = item.singelPunch,
                    TwoPunch = item.TwoPunch,
                    MultiplePunch = item.MultiplePunch,
                    FourPunch = item.fourPunch,
                    EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = item.FixedOverTimeLength,
                    AllowedLateArrival = item.AllowedLateArrival ?? TimeSpan.FromMinutes(0),
                    AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? TimeSpan.FromMinutes(0),
                    MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                    AllowOverTime = item.AllowOverTime,
                };
                calculateRemaining(eachRow, FromDate);
                reportData.Add(eachRow);
            }
            foreach (var item in weeklyRosterEmployees)
            {
                // The weekday is cast from DayOfWeek's numeric value (Sunday is 0) to Day and
                // matched against the employee's weekly roster. The first match supplies the
                // planned in, out and break-out times.
                var weekDayValue = (Day)FromDate.DayOfWeek;
                var WeeklyRosterAttendance = db.WeeklyRoster.Where(x => x.EmployeeId == item.Id && x.Day == weekDayValue).FirstOrDefault();
                // Only these weekly-roster rows get PlannedBreakOut. A null shift type is recorded
                // here as Night.
                var eachRow = new MonthlyWiseReport()
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = item.Id,
                    EmployeeCode = item.Code,
                    EmployeeName = item.Name,
                    EmployeeDeviceCode = item.DeviceCode,
                    DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                    DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                    ShiftTypeId = item.ShiftTypeId.GetValueOrDefault((int)ShiftTypes.Night),
                    PlannedTimeIn = WeeklyRosterAttendance == null ? "00:00" : WeeklyRosterAttendance.Shift.StartTime.ToString("hh\\:mm"),
                    PlannedTimeOut = WeeklyRosterAttendance == null ? "00:00" : WeeklyRosterAttendance.Shift.EndTime.ToString("hh\\:mm"),
                    NoPunch = item.NoPunch,
                    SinglePunch = item.singelPunch,
                    TwoPunch = item.TwoPunch,
                    MultiplePunch = item.MultiplePunch,
                    FourPunch = item.fourPunch,
                    PlannedBreakOut = WeeklyRosterAttendance == null ? "00:00" : WeeklyRosterAttendance.Shift.LunchStartTime.ToString("hh\\:mm"),
                    EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = item.FixedOverTimeLength,
                    AllowedLateArrival = item.AllowedLateArrival ?? TimeSpan.FromMinutes(0),
                    AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? TimeSpan.FromMinutes(0),
                    MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                    AllowOverTime = item.AllowOverTime,
                };
                calculateRemaining(eachRow, FromDate);
                reportData.Add(eachRow);

            }
            // The status is always SUCCESS; an exception from any query is not caught here and
            // reaches the caller.
            return new ServiceResult<List<AttendanceReportDetailViewModel>>()
            {
                Data = reportData,
                Status = ResultStatus.SUCCESS
            };
        }

        /// <summary>
        /// Fills ActualTimeIn and ActualTimeOut from the punch log. Then, only for rows whose
        /// Absent reads "Yes", it checks leave, holiday and weekend in that order, so at most one
        /// of OnLeave, Holiday or Weekend is set per call.
        /// </summary>
        private void calculateRemaining(AttendanceReportDetailViewModel eachRow, DateTime FromDate)
        {
            // Both actual times start at "00:00". A row keeps these values when the employee is
            // flagged NoPunch or has no punches that day.
            eachRow.ActualTimeIn = new TimeSpan(0, 0, 0).ToString("hh\\:mm");
            eachRow.ActualTimeOut = new TimeSpan(0, 0, 0).ToString("hh\\:mm");
            if (!eachRow.NoPunch)
            {
                // Punches are matched by enrollment code against EmployeeDeviceCode, limited to
                // FromDate's calendar day and to entries not marked deleted.
                var LogDataList = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();

                if (LogDataList != null && LogDataList.Count() > 0)
                {
                    // The earliest punch becomes the time in, formatted with 24-hour "HH" because
                    // it is a DateTime. A time out is set only for TwoPunch employees with at
                    // least two punches. Example: punches at 08:55, 12:30 and 17:40 give in 08:55
                    // and out 17:40; a single punch at 08:55 leaves out at 00:00.
                    eachRow.ActualTimeIn = LogDataList.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                    if (eachRow.TwoPunch && LogDataList.Count > 1)
                        eachRow.ActualTimeOut = LogDataList.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                }
            }


            if (eachRow.Absent == "Yes")
            {
                // WorkDate is parsed with the same pattern and current culture used to write it in
                // Get, so the culture's date separator round-trips consistently.
                var curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);
                // An application counts when its truncated From is on or before the day and its To
                // is on or after the start of the day; the first match is taken.
                var leaveApplicationExists = db.LeaveApplication
                    .Where(x => x.EmployeeId == eachRow.EmployeeId
                    && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) && x.To >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
                if (leaveApplicationExists != null)
                {
                    eachRow.OnLeave = "Yes";
                }
                else
                {
                    // To Check Holidays

                    var holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) && x.EndDate >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    // The holiday query matches only holidays covering the day that are linked to
                    // this employee through HolidayEmployee. The lookup below then fetches that
                    // link by employee and holiday id before Holiday is set.
                    if (holiday != null)
                    {
                        var holidayexists = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                        if (holidayexists != null)
                        {
                            eachRow.Holiday = "Yes";
                            // For None shift-type rows, a holiday clears the planned times to
                            // "00:00", so the row shows no planned shift that day.
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";
                            }
                        }
                    }
                    else
                    {
                        //To Check Weekend
                        if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                        {
                            // DayOfWeek's numeric value (Sunday 0 through Saturday 6) is compared
                            // with OffDayId in the employee's weekly-off list; the first matching
                            // entry marks a weekend.
                            var dayOfWeek = (int)curdate.DayOfWeek;
                            var empWeekend = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == dayOfWeek).FirstOrDefault();
                            if (empWeekend != null)
                            {
                                eachRow.Weekend = "Yes";
                                if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                                {
                                    eachRow.PlannedTimeIn = "00:00";
                                    eachRow.PlannedTimeOut = "00:00";
                                }
                            }
                        }
                        else
                        {
                            // For roster-based rows, a planned time in still at "00:00" counts as
                            // a weekend. That value means no roster entry was found, and a shift
                            // starting exactly at midnight reads the same way.
                            if (eachRow.PlannedTimeIn == "00:00")
                            {
                                eachRow.Weekend = "Yes";
                            }
                        }
                    }
                    
                }
            }
        }
    }
}
