/*
 * Builds a one-day attendance report for employees whose shift type is None, Normal or Night, and
 * returns it wrapped in a ServiceResult. Get splits the employees by shift type and takes each
 * group's planned start and end times from a different source: the employee shift list, the dated
 * roster, or the weekly roster. It then passes each row to calculateRemaining. That method fills
 * the actual in and out times from the device punch log and, for rows marked absent, sets the
 * leave, holiday or weekend flag. Both methods query through the one context created in the
 * constructor.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Globalization;
using Pelvavio.Company.Configuration;

namespace Pelvavio.HumanResource.Management.Report
{
    public class SDailyMissingPunchesReport
    {
        /// <summary>
        /// Context shared by Get and calculateRemaining; every lookup in the report goes through
        /// this instance.
        /// </summary>
        DalvovanDBContext db;
        public SDailyMissingPunchesReport()
        {
            db = new DalvovanDBContext();
        }
        /// <summary>
        /// Produces one or more rows per matching employee for the calendar day of FromDate,
        /// grouped in the order None, Normal, Night. Employees with any other or a null shift type
        /// get no row.
        /// </summary>
        public ServiceResult<List<AttendanceReportDetailViewModel>> Get(DateTime FromDate)
        {
            List<AttendanceReportDetailViewModel> returnlist = new List<AttendanceReportDetailViewModel>();

            // All employees are loaded into memory once and partitioned here, so the three groups
            // below never overlap.
            List<EEmployee> Employees = db.Employee.ToList();
            List<EEmployee> shiftListEmployees = Employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.None).ToList();
            List<EEmployee> rosterEmployees = Employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.Normal).ToList();
            List<EEmployee> weeklyRosterEmployees = Employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.Night).ToList();


            // Left join of employees to their shift-list entries. An employee with two entries
            // yields two rows, one per shift. An employee with none yields one row built from an
            // empty entry whose Shift is null, so the planned times fall back to "00:00".
            List<AttendanceReportDetailViewModel> shiftlist = shiftListEmployees.GroupJoin(db.EmployeeShitList.ToList(),
                                     c => c.Id,
                                     d => d.EmployeeId,
                                     (c, joined) => new { c, joined }).SelectMany(
                                     c => c.joined.DefaultIfEmpty(new EEmployeeShitList()),
                                     (c, j) => new AttendanceReportDetailViewModel()
                                     {
                                         EmployeeId = c.c.Id,
                                         EmployeeDeviceCode = c.c.DeviceCode,
                                         EmployeeCode = c.c.Code,
                                         EmployeeName = c.c.Name,
                                         NoPunch = c.c.NoPunch,
                                         SinglePunch = c.c.singelPunch,
                                         TwoPunch = c.c.TwoPunch,
                                         MultiplePunch = c.c.MultiplePunch,
                                         FourPunch = c.c.fourPunch,
                                         EnableFixedOvertimeOnHoliday = c.c.EnableFixedOvertimeOnHoliday,
                                         FixedOverTimeLength = c.c.FixedOverTimeLength,
                                         AllowedLateArrival = c.c.AllowedLateArrival ?? new TimeSpan(0),
                                         AllowedEarlyDeparture = c.c.AllowedEarlyDeparture ?? new TimeSpan(0),
                                         MaximumAllowedOverTime = c.c.MaximumAllowedOverTime,
                                         AllowOverTime = c.c.AllowOverTime,
                                         PlannedTimeIn = j.Shift == null ? "00:00" : j.Shift.StartTime.ToString(@"hh\:mm"),
                                         PlannedTimeOut = j.Shift == null ? "00:00" : j.Shift.EndTime.ToString(@"hh\:mm"),
                                     }).ToList();
            List<DateTime> atts = new List<DateTime>();

            foreach (var eachRow in shiftlist)
            {
                // Copies the joined row into a fresh row carrying the report date as dd/MM/yyyy;
                // calculateRemaining later parses this same format back.
                AttendanceReportDetailViewModel reportrow = new AttendanceReportDetailViewModel()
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
                    FourPunch = eachRow.FourPunch,
                    EnableFixedOvertimeOnHoliday = eachRow.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = eachRow.FixedOverTimeLength,
                    AllowedLateArrival = eachRow.AllowedLateArrival,
                    AllowedEarlyDeparture = eachRow.AllowedEarlyDeparture,
                    MaximumAllowedOverTime = eachRow.MaximumAllowedOverTime,
                    AllowOverTime = eachRow.AllowOverTime,
                };

                // Planned times must already be set at this point, because calculateRemaining may
                // reset them to "00:00" or read "00:00" as a weekend marker.
                calculateRemaining(reportrow, FromDate);

                returnlist.Add(reportrow);
            }
            foreach (var item in rosterEmployees)
            {
                // Matches the roster on the date part only, so any time stored on the roster or
                // passed in FromDate is ignored. If several entries exist for the day, only the
                // first returned is used.
                ERoster roster = db.Roster.Where(x => x.EmployeeId == item.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();
                AttendanceReportDetailViewModel row = new AttendanceReportDetailViewModel()
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = item.Id,
                    EmployeeCode = item.Code,
                    EmployeeName = item.Name,
                    EmployeeDeviceCode = item.DeviceCode,
                    ShiftTypeId = item.ShiftTypeId == null ? (int)ShiftTypes.Normal : (int)item.ShiftTypeId,
                    PlannedTimeIn = roster == null ? "00:00" : roster.Shift.StartTime.ToString(@"hh\:mm"),
                    PlannedTimeOut = roster == null ? "00:00" : roster.Shift.EndTime.ToString(@"hh\:mm"),
                    NoPunch = item.NoPunch,
                    SinglePunch = item.singelPunch,
                    TwoPunch = item.TwoPunch,
                    MultiplePunch = item.MultiplePunch,
                    FourPunch = item.fourPunch,
                    EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = item.FixedOverTimeLength,
                    AllowedLateArrival = item.AllowedLateArrival ?? new TimeSpan(0),
                    AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? new TimeSpan(0),
                    MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                    AllowOverTime = item.AllowOverTime
                };

                calculateRemaining(row, FromDate);

                returnlist.Add(row);
            }
            foreach (var item in weeklyRosterEmployees)
            {
                // The weekly roster is keyed by weekday rather than date; the cast maps DayOfWeek
                // to Day by numeric value, so Sunday is 0.
                EWeeklyRoster WeeklyRoster = db.WeeklyRoster.Where(x => x.EmployeeId == item.Id && x.Day == (Day)FromDate.DayOfWeek).FirstOrDefault();
                // Built as MonthlyWiseReport so the row can also carry the department and planned
                // break-out, yet it is added to the same list as the other rows.
                MonthlyWiseReport row = new MonthlyWiseReport()
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = item.Id,
                    EmployeeCode = item.Code,
                    EmployeeName = item.Name,
                    EmployeeDeviceCode = item.DeviceCode,
                    DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                    DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                    ShiftTypeId = item.ShiftTypeId == null ? (int)ShiftTypes.Night : (int)item.ShiftTypeId,
                    PlannedTimeIn = WeeklyRoster == null ? "00:00" : WeeklyRoster.Shift.StartTime.ToString(@"hh\:mm"),
                    PlannedTimeOut = WeeklyRoster == null ? "00:00" : WeeklyRoster.Shift.EndTime.ToString(@"hh\:mm"),
                    NoPunch = item.NoPunch,
                    SinglePunch = item.singelPunch,
                    TwoPunch = item.TwoPunch,
                    MultiplePunch = item.MultiplePunch,
                    FourPunch = item.fourPunch,
                    PlannedBreakOut = WeeklyRoster == null ? "00:00" : WeeklyRoster.Shift.LunchStartTime.ToString(@"hh\:mm"),
                    EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = item.FixedOverTimeLength,
                    AllowedLateArrival = item.AllowedLateArrival ?? new TimeSpan(0),
                    AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? new TimeSpan(0),
                    MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                    AllowOverTime = item.AllowOverTime
                };
                calculateRemaining(row, FromDate);

                returnlist.Add(row);
            }
            FromDate = FromDate.AddDays(1);
            // The status is always Successful here; an exception raised by a query propagates to
            // the caller instead of becoming a failed result.
            return new ServiceResult<List<AttendanceReportDetailViewModel>>()
            {
                Data = returnlist,
                Status = ResultStatus.Successful
            };

        }
        /// <summary>
        /// Completes a row for FromDate in two steps: actual times from the punch log, then, only
        /// for rows whose Absent is "Yes", the first matching reason among leave, holiday and
        /// weekend.
        /// </summary>
        private void calculateRemaining(AttendanceReportDetailViewModel eachRow,DateTime FromDate)
        {
            // Both actual times default to "00:00", which is what remains for no-punch employees
            // or days with no log entries.
            eachRow.ActualTimeIn = new TimeSpan(0).ToString(@"hh\:mm");
            eachRow.ActualTimeOut = new TimeSpan(0).ToString(@"hh\:mm");

            if (!eachRow.NoPunch)
            {
                // Punches are matched by device code, on the date part of FromDate, ignoring
                // deleted entries.
                List<EGLogData> gLogData =
                db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode &&
                    DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();
                if (gLogData != null)
                {
                    if (gLogData.Count() > 0)
                    {
                        // The earliest punch is the time-in. For punches at 08:02, 12:30 and
                        // 17:15, ActualTimeIn is "08:02".
                        eachRow.ActualTimeIn = gLogData.OrderBy(x => x.DateTime).First().DateTime.ToString(@"HH\:mm");
                        // A time-out needs TwoPunch and at least two punches. In the example above
                        // it becomes "17:15"; with a single punch it stays "00:00".
                        if (eachRow.TwoPunch == true && gLogData.Count > 1)
                            eachRow.ActualTimeOut = gLogData.OrderByDescending(x => x.DateTime).First().DateTime.ToString(@"HH\:mm");
                    }

                }
            }

            // Leave, holiday and weekend are checked only for absent rows and in that priority, so
            // at most one of OnLeave, Holiday and Weekend is set.
            if (eachRow.Absent == "Yes")
            {
                // The date is recovered from the WorkDate string, which Get always writes in
                // dd/MM/yyyy.
                DateTime curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);
                // Both ends of the leave range count: From is compared by date only, and To must
                // be on or after midnight of the day.
                ELeaveApplication leaveApplication = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && 
                DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) &&
                x.To >= DbFunctions.TruncateTime(curdate)
                ).FirstOrDefault();
                if (leaveApplication != null)
                {
                    eachRow.OnLeave = "Yes";
                }
                else
                {
                    // Only a holiday that spans this day and that this employee is linked to
                    // counts; without one, the weekly off is checked.
                    EHoliday holiday = db.Holiday.Where(x =>
                    DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) &&
                        x.EndDate >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    if (holiday != null)
                    {
                        // The holiday query already requires this link, so this lookup finds it
                        // for a holiday that was found above.
                        EHolidayEmployee holidayEmployee = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                        if (holidayEmployee != null)
                        {
                            eachRow.Holiday = "Yes";
                            // For None-type rows the planned times are cleared on a holiday, so
                            // the report shows no expected hours.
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
                            // DayOfWeek numbers run from Sunday 0 to Saturday 6, and the
                            // employee's weekly-off entries are matched on that number.
                            int d = (int)curdate.DayOfWeek;
                            EEmployeeWOList wOList = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == d).FirstOrDefault();
                            if (wOList != null)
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
                            // Roster-based rows have no weekly-off list; a planned time-in of
                            // "00:00" is read as "no shift that day", which also covers a shift
                            // that really starts at midnight.
                            if (eachRow.PlannedTimeIn == "00:00")
                                eachRow.Weekend = "Yes";
                        }
                    }
                }
            }
        }
    }
}
