/*
 * Builds a one-day attendance list for every employee whose shift type is None, Normal or Night,
 * with at least one row per such employee. Get loads the employees and reads each one's planned
 * shift times for the date from one of three sources, chosen by shift type: the shift list, the
 * dated roster or the weekly roster. It copies the employee's punch and overtime settings into the
 * row. Every row then passes through calculateRemaining, which fills the actual in and out times
 * from the device log and, for rows marked absent, sets a leave, holiday or weekend flag. Both
 * methods query through the single context the instance creates.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;

namespace Pelvavio.HumanResource.Management.Report
{
    public class SDailyEmployeeAbsentReport
    {
        /// <summary>
        /// Created once per instance and used by both Get and calculateRemaining, so every query of
        /// one report run goes through the same context.
        /// </summary>
        private DalvovanDBContext db;
        public SDailyEmployeeAbsentReport()
        {
            db = new DalvovanDBContext();
        }
        /// <summary>
        /// Rows come out in three blocks: shift-list employees first, then dated-roster employees,
        /// then weekly-roster employees. Only the date part of FromDate matters to the roster, log
        /// and leave lookups. The returned status is always Successful, and exceptions from the
        /// queries propagate to the caller.
        /// </summary>
        public ServiceResult<List<AttendanceReportDetailViewModel>> Get(DateTime FromDate)
        {     
            List<AttendanceReportDetailViewModel> result = new List<AttendanceReportDetailViewModel>();

            // The whole employee table is loaded once and split in memory, but the roster, log and
            // leave lookups below still issue separate queries for each employee.
            var employees = db.Employee.ToList();

            // Shift type None goes to the shift-list group, Normal to the dated roster and Night
            // to the weekly roster; an employee with any other ShiftTypeId, including null, falls
            // into no group and gets no row.
            var shiftListEmployees = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.None).ToList();
            var rosterEmployees = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.Normal).ToList();
            var weeklyRosterEmployees = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.Night).ToList();
            // A left join against the whole shift list loaded into memory. An employee with no
            // entry still gets one row, from an empty EEmployeeShitList whose null Shift gives
            // planned times of 00:00; one with three entries gets three rows. Null lateness
            // allowances become zero, and a missing GradeGroup gives empty department fields.
            var shiftListRows = (from e in shiftListEmployees
                        join s in db.EmployeeShitList.ToList()
                        on e.Id equals s.EmployeeId  into joined
                        from j in joined.DefaultIfEmpty(new EEmployeeShitList())
                        select new MonthlyWiseReport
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
                            AllowedLateArrival = e.AllowedLateArrival ?? new TimeSpan(0, 0, 0),
                            AllowedEarlyDeparture = e.AllowedEarlyDeparture ?? new TimeSpan(0, 0, 0),
                            MaximumAllowedOverTime = e.MaximumAllowedOverTime,
                            AllowOverTime = e.AllowOverTime,
                            DepartmentCode = (e.GradeGroup == null) ? "" : e.GradeGroup.Section.Department.Code,
                            DepartmentName = (e.GradeGroup == null) ? "" : e.GradeGroup.Section.Department.Name,
                            PlannedTimeIn = j.Shift == null ? "00:00" : j.Shift.StartTime.ToString(@"hh\:mm"),
                            PlannedTimeOut = j.Shift == null ? "00:00" : j.Shift.EndTime.ToString(@"hh\:mm"),
                        }).ToList();

            // Each joined row is copied into a new row stamped with the report date, formatted
            // with the current culture's date separator, which calculateRemaining relies on when
            // it parses the date back.
            foreach (var shiftListRow in shiftListRows)
            {
                MonthlyWiseReport tmp = new MonthlyWiseReport
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = shiftListRow.EmployeeId,
                    EmployeeDeviceCode = shiftListRow.EmployeeDeviceCode,
                    EmployeeCode = shiftListRow.EmployeeCode,
                    EmployeeName = shiftListRow.EmployeeName,
                    DepartmentCode = shiftListRow.DepartmentCode,
                    DepartmentName = shiftListRow.DepartmentName,
                    PlannedTimeIn = shiftListRow.PlannedTimeIn,
                    PlannedTimeOut = shiftListRow.PlannedTimeOut,
                    NoPunch = shiftListRow.NoPunch,
                    SinglePunch = shiftListRow.SinglePunch,
                    TwoPunch = shiftListRow.TwoPunch,
                    MultiplePunch = shiftListRow.MultiplePunch,
                    FourPunch = shiftListRow.FourPunch,
                    EnableFixedOvertimeOnHoliday = shiftListRow.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = shiftListRow.FixedOverTimeLength,
                    AllowedLateArrival = shiftListRow.AllowedLateArrival,
                    AllowedEarlyDeparture = shiftListRow.AllowedEarlyDeparture,
                    MaximumAllowedOverTime = shiftListRow.MaximumAllowedOverTime,
                    AllowOverTime = shiftListRow.AllowOverTime,
                };


                calculateRemaining(tmp, FromDate);
                result.Add(tmp);
            }

            foreach (var item in rosterEmployees)
            {
                    // Only the first roster entry whose date, ignoring time, equals FromDate is
                    // used. With none, both planned times stay 00:00, which calculateRemaining
                    // reads as a weekend for an absent row unless leave or a holiday applies.
                    var roster = db.Roster.Where(x => x.EmployeeId == item.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();
                    // ShiftTypeId always ends up Normal here, because the group was filtered on
                    // that value.
                    MonthlyWiseReport tmp = new MonthlyWiseReport
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = item.Id,
                        EmployeeCode = item.Code,
                        EmployeeName = item.Name,
                        EmployeeDeviceCode = item.DeviceCode,
                        DepartmentCode = (item.GradeGroup == null) ? "" : item.GradeGroup.Section.Department.Code,
                        DepartmentName = (item.GradeGroup == null) ? "" : item.GradeGroup.Section.Department.Name,
                        ShiftTypeId = (int)(item.ShiftTypeId != null ? item.ShiftTypeId : (int)ShiftTypes.Normal),
                        PlannedTimeIn = roster == null ? "00:00" : roster.Shift.StartTime.ToString(@"hh\:mm"),
                        PlannedTimeOut = roster == null ? "00:00" : roster.Shift.EndTime.ToString(@"hh\:mm"),
                        NoPunch = item.NoPunch,
                        SinglePunch = item.singelPunch,
                        TwoPunch = item.TwoPunch,
                        MultiplePunch = item.MultiplePunch,
                        FourPunch = item.fourPunch,
                        EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                        FixedOverTimeLength = item.FixedOverTimeLength,
                        AllowedLateArrival = item.AllowedLateArrival ?? new TimeSpan(0, 0, 0),
                        AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? new TimeSpan(0, 0, 0),
                        MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                        AllowOverTime = item.AllowOverTime
                    };
                    calculateRemaining(tmp, FromDate);
                    result.Add(tmp);
            }

            foreach (var item in weeklyRosterEmployees)
            {
                // The cast keeps the number, so Day values must follow DayOfWeek numbering, Sunday
                // 0 to Saturday 6; a Wednesday FromDate looks for Day value 3.
                Day day = (Day)FromDate.DayOfWeek;
                var weeklyRoster = db.WeeklyRoster.Where(x => x.EmployeeId == item.Id && x.Day == day).FirstOrDefault();
                // Only this group gets a PlannedBreakOut, taken from the shift's lunch start time.
                MonthlyWiseReport tmp = new MonthlyWiseReport
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = item.Id,
                    EmployeeCode = item.Code,
                    EmployeeName = item.Name,
                    EmployeeDeviceCode = item.DeviceCode,
                    DepartmentCode = (item.GradeGroup == null) ? "" : item.GradeGroup.Section.Department.Code,
                    DepartmentName = (item.GradeGroup == null) ? "" : item.GradeGroup.Section.Department.Name,
                    ShiftTypeId = (int)(item.ShiftTypeId != null ? item.ShiftTypeId : (int)ShiftTypes.Night),
                    PlannedTimeIn = weeklyRoster == null ? "00:00" : weeklyRoster.Shift.StartTime.ToString(@"hh\:mm"),
                    PlannedTimeOut = weeklyRoster == null ? "00:00" : weeklyRoster.Shift.EndTime.ToString(@"hh\:mm"),
                    NoPunch = item.NoPunch,
                    SinglePunch = item.singelPunch,
                    TwoPunch = item.TwoPunch,
                    MultiplePunch = item.MultiplePunch,
                    FourPunch = item.fourPunch,
                    PlannedBreakOut = weeklyRoster == null ? "00:00" : weeklyRoster.Shift.LunchStartTime.ToString(@"hh\:mm"),
                    EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = item.FixedOverTimeLength,
                    AllowedLateArrival = item.AllowedLateArrival ?? new TimeSpan(0, 0, 0),
                    AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? new TimeSpan(0, 0, 0),
                    MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                    AllowOverTime = item.AllowOverTime
                };

                calculateRemaining(tmp, FromDate);
                result.Add(tmp);
            }
            return new ServiceResult<List<AttendanceReportDetailViewModel>>
            {
                Data = result,
                Status = ResultStatus.Successful,
            };

        }

        /// <summary>
        /// Fills one row's actual times and status flags in place. It reads NoPunch, TwoPunch,
        /// EmployeeDeviceCode, WorkDate, Absent, ShiftTypeId and PlannedTimeIn, so those must be
        /// set before the call.
        /// </summary>
        private void calculateRemaining(AttendanceReportDetailViewModel eachRow, DateTime FromDate)
        {
            // Both actual times start at 00:00, so rows with NoPunch or with no log entries still
            // show a value.
            eachRow.ActualTimeIn = new TimeSpan(0).ToString(@"hh\:mm");
            eachRow.ActualTimeOut = new TimeSpan(0).ToString(@"hh\:mm");
            if (!eachRow.NoPunch)
            {
                // Log entries are matched on the device code, not the employee id, for the same
                // calendar day, and only those not flagged as deleted count.
                var timeTrack = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();
                if (timeTrack != null && timeTrack.Count() > 0)
                {
                    // The earliest entry gives the time in, in 24-hour form. The latest becomes
                    // the time out only for two-punch employees with at least two entries. For
                    // example, entries at 08:05, 12:30 and 17:10 give 08:05 and 17:10, while a
                    // single entry leaves time out at 00:00.
                    eachRow.ActualTimeIn = timeTrack.OrderBy(x => x.DateTime).First().DateTime.ToString(@"HH\:mm");
                    if (eachRow.TwoPunch && timeTrack.Count > 1)
                        eachRow.ActualTimeOut = timeTrack.OrderByDescending(x => x.DateTime).First().DateTime.ToString(@"HH\:mm");
                }
            }
            // Absent is read but not set in this file. The checks below run only when it is
            // exactly "Yes", and they are tried in order, leave, then holiday, then weekend, with
            // at most one flag set.
            if (eachRow.Absent == "Yes")
            {
 
                // Parsing WorkDate back gives the report date at midnight; using the same format
                // and the current culture as Get did lets the round trip succeed.
                DateTime curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);
                // From is compared by day, but To is not truncated, so a leave from 3 March to 5
                // March 00:00 still covers 5 March. A leave found here skips the holiday and
                // weekend checks.
                ELeaveApplication leave = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) && x.To >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
                if (leave != null)
                {
                    eachRow.OnLeave = "Yes";
                }
                else
                {
                    // Only a holiday covering the date that this employee is assigned to counts;
                    // without one, the weekly-off check runs.
                    EHoliday holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) && x.EndDate >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    if (holiday != null)
                    {
                        // The assignment is looked up again by holiday and employee, and the row
                        // is marked only when it is found.
                        EHolidayEmployee empholiday = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                        if (empholiday != null)
                        {
                            eachRow.Holiday = "Yes";
                            // On a holiday, shift-list rows have their planned times cleared,
                            // while roster rows keep theirs.
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";
                            }
                        }
                    }
                    else
                    {
                        // Shift-list employees use their own weekly-off list, matched on the
                        // DayOfWeek number with Sunday as 0; other shift types fall back to the
                        // planned start time below.
                        if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                        {
                            int day = (int)curdate.DayOfWeek;
                            EEmployeeWOList weeklyOff = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == day).FirstOrDefault();
                            if (weeklyOff != null)
                            {
                                eachRow.Weekend = "Yes";
                                if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                                {
                                    eachRow.PlannedTimeIn = "00:00";
                                    eachRow.PlannedTimeOut = "00:00";
                                }
                            }

                        } else if (eachRow.PlannedTimeIn == "00:00")
                        {
                            // For roster and weekly-roster rows, a planned start of 00:00 means
                            // either that no roster entry was found for the day or that the shift
                            // starts at midnight, and either case is treated as a weekend.
                            eachRow.Weekend = "Yes";
                        }
                    }
                }
            }
        }
    }
}
