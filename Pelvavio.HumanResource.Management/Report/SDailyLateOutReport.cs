/*
 * Builds a one-day attendance list of planned and actual clock times for employees on flexible,
 * normal or night shifts, and flags leave, holiday and weekly off. Get loads all employees once
 * and splits them by shift type. Each group takes its planned times from a different source:
 * linked shift entries for flexible, the dated roster for normal, and the weekly roster for night.
 * Every row then goes through calculateRemaining, which reads that day's punch logs and, when the
 * row is absent or has both punches, calls calculateLeaveHoliday to set the leave, holiday or
 * weekend flags. All queries share the instance's one db context, and rows are returned flexible
 * first, then normal, then night.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using Pelvavio.HumanResource.Entity;
using Pelvavio.DB;
using Pelvavio.Services.Common;

namespace Pelvavio.HumanResource.Management.Report
{
    public class SDailyLateOutReport
    {
        /// <summary>
        /// Single context created per report instance; every query in Get and its helpers goes
        /// through it.
        /// </summary>
        private DalvovanDBContext db;

        public SDailyLateOutReport()
        {
            db = new DalvovanDBContext();
        }

        /// <summary>
        /// FromDate's time of day is ignored by every query, which compare truncated dates only.
        /// </summary>
        public ServiceResult<List<AttendanceReportDetailViewModel>> Get(DateTime FromDate)
        {
            List<AttendanceReportDetailViewModel> report = new List<AttendanceReportDetailViewModel>();

            // The whole employee table is loaded into memory and split there. An employee whose
            // ShiftTypeId is null or any other value matches none of the three lists and gets no
            // row.
            List<EEmployee> Employees = db.Employee.ToList();

            // get flexible shift list
            List<EEmployee> flexibleShiftEmployee = Employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.None).ToList();

            // first check for morning shift
            List<EEmployee> morningShiftEmployee = Employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.Normal).ToList();

            // second check for night shift
            List<EEmployee> nightShiftEmployee = Employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.Night).ToList();

            // The group join with DefaultIfEmpty is a left outer join done in memory, because the
            // shift list table is fully loaded first. An employee with two shift entries yields
            // two rows. One with none gets a single row whose planned times read "00:00" when no
            // shift is attached.
            var empListIndShift =
                (from e in flexibleShiftEmployee
                 join s in db.EmployeeShitList.ToList() on e.Id equals s.EmployeeId into empShitList
                 from j in empShitList.DefaultIfEmpty(new EEmployeeShitList())
                 select new AttendanceReportDetailViewModel
                 {
                     EmployeeId = e.Id,
                     EmployeeDeviceCode = e.DeviceCode,
                     EmployeeCode = e.Code,
                     EmployeeName = e.Name,
                     NoPunch = e.NoPunch,
                     SinglePunch = e.singelPunch,
                     TwoPunch = e.TwoPunch,
                     MultiplePunch = e.MultiplePunch,
                     FourPunch = e.fourPunch,
                     EnableFixedOvertimeOnHoliday = e.EnableFixedOvertimeOnHoliday,
                     FixedOverTimeLength = e.FixedOverTimeLength,
                     AllowedLateArrival = e.AllowedLateArrival ?? TimeSpan.Zero,
                     AllowedEarlyDeparture = e.AllowedEarlyDeparture ?? TimeSpan.Zero,
                     MaximumAllowedOverTime = e.MaximumAllowedOverTime,
                     AllowOverTime = e.AllowOverTime,

                     PlannedTimeIn = j.Shift == null ? "00:00" : j.Shift.StartTime.ToString(@"hh\:mm"),
                     PlannedTimeOut = j.Shift == null ? "00:00" : j.Shift.EndTime.ToString(@"hh\:mm")

                 }).ToList();

            // Each joined row is copied into a new row that also carries WorkDate, which
            // calculateLeaveHoliday later parses back into a date.
            foreach (AttendanceReportDetailViewModel eachRow in empListIndShift)
            {
                AttendanceReportDetailViewModel row = new AttendanceReportDetailViewModel
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = eachRow.EmployeeId,
                    EmployeeDeviceCode = eachRow.EmployeeDeviceCode,
                    EmployeeCode = eachRow.EmployeeCode,
                    EmployeeName = eachRow.EmployeeName,
                    PlannedTimeIn = eachRow.PlannedTimeIn,
                    PlannedTimeOut = eachRow.PlannedTimeOut,
                    NoPunch = eachRow.NoPunch,
                    SinglePunch = eachRow.SinglePunch,
                    TwoPunch = eachRow.TwoPunch,
                    MultiplePunch = eachRow.MultiplePunch,
                    FourPunch = eachRow.FourPunch
                };
                row.EnableFixedOvertimeOnHoliday = eachRow.EnableFixedOvertimeOnHoliday;
                row.FixedOverTimeLength = eachRow.FixedOverTimeLength;
                row.AllowedLateArrival = eachRow.AllowedLateArrival;
                row.AllowedEarlyDeparture = eachRow.AllowedEarlyDeparture;
                row.MaximumAllowedOverTime = eachRow.MaximumAllowedOverTime;
                row.AllowOverTime = eachRow.AllowOverTime;
                calculateRemaining(row, FromDate);
                report.Add(row);
            }

            foreach (EEmployee item in morningShiftEmployee)
            {
                // Takes the first roster entry for this employee on the same calendar day. With
                // none, both planned times are "00:00", which later lets calculateLeaveHoliday
                // mark the row as a weekend.
                var roster = db.Roster.Where(x => x.EmployeeId == item.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();

                AttendanceReportDetailViewModel row = new AttendanceReportDetailViewModel
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = item.Id,
                    EmployeeCode = item.Code,
                    EmployeeName = item.Name,
                    EmployeeDeviceCode = item.DeviceCode,
                    ShiftTypeId = item.ShiftTypeId ?? (int)ShiftTypes.Normal,
                    PlannedTimeIn = roster == null ? "00:00" : roster.Shift.StartTime.ToString(@"hh\:mm"),
                    PlannedTimeOut = roster == null ? "00:00" : roster.Shift.EndTime.ToString(@"hh\:mm"),
                    NoPunch = item.NoPunch,
                    SinglePunch = item.singelPunch,
                    TwoPunch = item.TwoPunch,
                    MultiplePunch = item.MultiplePunch,
                    FourPunch = item.fourPunch
                };
                row.EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday;
                row.FixedOverTimeLength = item.FixedOverTimeLength;
                row.AllowedLateArrival = item.AllowedLateArrival ?? TimeSpan.Zero;
                row.AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? TimeSpan.Zero;
                row.MaximumAllowedOverTime = item.MaximumAllowedOverTime;
                row.AllowOverTime = item.AllowOverTime;
                calculateRemaining(row, FromDate);
                report.Add(row);
            }

            foreach (EEmployee item in nightShiftEmployee)
            {
                DayOfWeek day = FromDate.DayOfWeek;
                // The weekly roster is matched on weekday by casting DayOfWeek's numeric value
                // (Sunday 0 to Saturday 6) to Day. For example, a Friday FromDate looks up value
                // 5.
                var weeklyWiseData = db.WeeklyRoster.Where(x => x.EmployeeId == item.Id && x.Day == (Day)day).FirstOrDefault();

                // MonthlyWiseReport rows go into the same list and through the same helpers as the
                // other rows. They also carry department fields, which are empty strings when the
                // employee has no grade group, and the planned lunch start.
                MonthlyWiseReport row = new MonthlyWiseReport()
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = item.Id,
                    EmployeeCode = item.Code,
                    EmployeeName = item.Name,
                    EmployeeDeviceCode = item.DeviceCode,
                    DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                    DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                    ShiftTypeId = item.ShiftTypeId ?? (int)ShiftTypes.Night,
                    PlannedTimeIn = weeklyWiseData == null ? "00:00" : weeklyWiseData.Shift.StartTime.ToString(@"hh\:mm"),
                    PlannedTimeOut = weeklyWiseData == null ? "00:00" : weeklyWiseData.Shift.EndTime.ToString(@"hh\:mm"),
                    NoPunch = item.NoPunch,
                    SinglePunch = item.singelPunch,
                    TwoPunch = item.TwoPunch,
                    MultiplePunch = item.MultiplePunch,
                    FourPunch = item.fourPunch,
                    PlannedBreakOut = weeklyWiseData == null ? "00:00" : weeklyWiseData.Shift.LunchStartTime.ToString(@"hh\:mm")
                };

                row.EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday;
                row.FixedOverTimeLength = item.FixedOverTimeLength;
                row.AllowedLateArrival = item.AllowedLateArrival ?? TimeSpan.Zero;
                row.AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? TimeSpan.Zero;
                row.MaximumAllowedOverTime = item.MaximumAllowedOverTime;
                row.AllowOverTime = item.AllowOverTime;

                calculateRemaining(row, FromDate);
                report.Add(row);
            }

            // Status is Found even when the list is empty.
            return new ServiceResult<List<AttendanceReportDetailViewModel>>
            {
                Data = report,
                Status = ResultStatus.Found
            };
        }

        void calculateRemaining(AttendanceReportDetailViewModel eachRow, DateTime FromDate)
        {
            // "00:00" marks a missing punch, and the check before calculateLeaveHoliday tests for
            // exactly this string.
            eachRow.ActualTimeIn = new TimeSpan(0, 0, 0).ToString(@"hh\:mm");
            eachRow.ActualTimeOut = new TimeSpan(0, 0, 0).ToString(@"hh\:mm");
            if (eachRow.NoPunch == false)
            {
                // Logs are matched on the employee's device code, not the employee id. Only
                // non-deleted entries on the same calendar day count.
                List<EGLogData> EmployeeLog = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();

                if (EmployeeLog != null && EmployeeLog.Count() > 0)
                {
                    // The earliest punch of the day becomes time in. HH gives the 24-hour clock,
                    // so 5:40 pm reads "17:40".
                    eachRow.ActualTimeIn = EmployeeLog.OrderBy(x => x.DateTime).First().DateTime.ToString(@"HH\:mm");

                    // Time out is set only for TwoPunch employees with at least two logs, and it
                    // takes the latest punch. For example, logs at 08:55, 12:30 and 17:40 give in
                    // 08:55 and out 17:40. With a single log, out stays "00:00".
                    if (eachRow.TwoPunch && EmployeeLog.Count > 1)
                        eachRow.ActualTimeOut = EmployeeLog.OrderByDescending(x => x.DateTime).First().DateTime.ToString(@"HH\:mm");
                }
            }

            // The leave and holiday lookup runs for absent rows, or for rows with both times
            // recorded. A row with only a time in skips it and gets no flags. A real punch at
            // exactly 00:00 counts as missing here.
            if (eachRow.Absent == "Yes")
            {
                calculateLeaveHoliday(eachRow, FromDate);
            }
            else
            {
                if (eachRow.ActualTimeIn != "00:00" && eachRow.ActualTimeOut != "00:00")
                {
                    calculateLeaveHoliday(eachRow, FromDate);
                }
            }
        }

        void calculateLeaveHoliday(AttendanceReportDetailViewModel eachRow, DateTime FromDate)
        {
            // Re-parses the dd/MM/yyyy string written in Get. Any other WorkDate format would make
            // ParseExact throw.
            DateTime curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);
            // Finds the first leave whose From date is on or before the day and whose To value is
            // at or after midnight of that day. So a leave ending on the day itself still counts.
            ELeaveApplication employeeLeave = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) && x.To >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();

            // Leave takes precedence: when it matches, the holiday and weekly off checks are
            // skipped.
            if (employeeLeave != null)
            {
                eachRow.OnLeave = "Yes";
                eachRow.LeaveName = employeeLeave.LeaveMaster.Code;
            }
            else
            {
                // Only a holiday covering the date that the employee is linked to is considered;
                // without one, the weekly off is checked.
                EHoliday holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) && x.EndDate >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                if (holiday != null)
                {
                    // Reloads the employee-holiday link to reach the holiday's name through its
                    // navigation property.
                    EHolidayEmployee holidayEmp = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                    if (holidayEmp != null)
                    {
                        eachRow.Holiday = "Yes";
                        eachRow.LeaveName = holidayEmp.Holiday.Name;

                        // Planned times are cleared only for flexible-type rows. Other shift types
                        // keep their rostered times on a holiday.
                        if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                        {
                            eachRow.PlannedTimeIn = "00:00";
                            eachRow.PlannedTimeOut = "00:00";
                        }
                    }
                }
                else
                {
                    if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                    {
                        // DayOfWeek as an int runs from Sunday 0 to Saturday 6. For example, a
                        // Wednesday looks up OffDayId 3.
                        int dayOfWeek = (int)curdate.DayOfWeek;
                        EEmployeeWOList employeeWO = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == dayOfWeek).FirstOrDefault();
                        if (employeeWO != null)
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
                        // For shift types other than None, a row counts as weekend when no planned
                        // start was found. This also applies when the shift itself starts at
                        // 00:00.
                        if (eachRow.PlannedTimeIn == "00:00")
                            eachRow.Weekend = "Yes";
                    }
                }
            }
        }
    }
}
