/*
 * Builds a day-by-day attendance report of every employee, with department, planned shift times
 * and actual punch times, for a date range. Get reads all employees once and splits them by shift
 * type. Employees with no shift type take planned times from their shift list. Employees with the
 * normal type take them from the dated roster, and those with the night type from the weekly
 * roster. Each row is then passed to calculateRemaining, which fills actual in/out times from
 * device logs and marks leave, holiday or weekend. Both methods query through the one database
 * context held by the instance.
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
    public class SDepartmentWiseReport
    {
        /// <summary>
        /// One context is created per report instance and shared by Get and calculateRemaining, so
        /// every query of a report run goes through it.
        /// </summary>
        DalvovanDBContext db;
        public SDepartmentWiseReport()
        {
            db = new DalvovanDBContext();
        }
        /// <summary>
        /// Both dates are inclusive. For 1 to 3 March, with two employees of each shift type, this
        /// gives 3 × 6 = 18 rows. When FromDate is after ToDate the loop never runs, and an empty
        /// list still comes back with status Ok.
        /// </summary>
        public ServiceResult<List<DepartmentWiseReport>> Get(DateTime FromDate, DateTime ToDate)
        {
            List<DepartmentWiseReport> reportList = new List<DepartmentWiseReport>();
            var employees = db.Employee.ToList();
            // Each employee lands in at most one of the three groups by ShiftTypeId. An employee
            // whose ShiftTypeId matches none of the three values gets no rows.
            var EmployeeRegular = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.None).ToList();
            var EmployeeRoster = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.Normal).ToList();
            var EmployeeWeeklyRoster = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.Night).ToList();
            // This is a left join, so a regular employee with several shift list entries yields
            // one template row per entry. One with no entry yields a single row from a blank
            // EEmployeeShitList, and a null Shift there gives planned times of "00:00". Unlike the
            // roster rows, these templates set no ShiftTypeId.
            var regular = (from c in EmployeeRegular
                           join d in db.EmployeeShitList.ToList() on c.Id equals d.EmployeeId into joined
                           from j in joined.DefaultIfEmpty(new EEmployeeShitList())
                           select new DepartmentWiseReport
                           {
                               EmployeeId = c.Id,
                               EmployeeDeviceCode = c.DeviceCode,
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
                               AllowedLateArrival = c.AllowedLateArrival ?? new TimeSpan(),
                               AllowedEarlyDeparture = c.AllowedEarlyDeparture ?? new TimeSpan(),
                               MaximumAllowedOverTime = c.MaximumAllowedOverTime,
                               AllowOverTime = c.AllowOverTime
                           }).ToList();
            List<DateTime> dates = new List<DateTime>();
            // The loop compares full DateTime values, time of day included. With FromDate 1 March
            // 10:00 and ToDate 3 March 00:00, only 1 and 2 March are reported.
            while (FromDate <= ToDate)
            {

                foreach (var eachEmployee in regular)
                {
                    // The join above ran once, so each day copies the same template values into a
                    // fresh row. Only WorkDate changes from day to day.
                    var EachRow = new DepartmentWiseReport()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = eachEmployee.EmployeeId,
                        EmployeeDeviceCode = eachEmployee.EmployeeDeviceCode,
                        EmployeeCode = eachEmployee.EmployeeCode,
                        EmployeeName = eachEmployee.EmployeeName,
                        DepartmentCode = eachEmployee.DepartmentCode,
                        DepartmentName = eachEmployee.DepartmentName,
                        PlannedTimeIn = eachEmployee.PlannedTimeIn,
                        PlannedTimeOut = eachEmployee.PlannedTimeOut,
                        NoPunch = eachEmployee.NoPunch,
                        SinglePunch = eachEmployee.SinglePunch,
                        TwoPunch = eachEmployee.TwoPunch,
                        MultiplePunch = eachEmployee.MultiplePunch,
                        FourPunch = eachEmployee.FourPunch,
                        EnableFixedOvertimeOnHoliday = eachEmployee.EnableFixedOvertimeOnHoliday,
                        FixedOverTimeLength = eachEmployee.FixedOverTimeLength,
                        AllowedLateArrival = eachEmployee.AllowedLateArrival,
                        AllowedEarlyDeparture = eachEmployee.AllowedEarlyDeparture,
                        MaximumAllowedOverTime = eachEmployee.MaximumAllowedOverTime,
                        AllowOverTime = eachEmployee.AllowOverTime
                    };
                    calculateRemaining(EachRow, FromDate);
                    reportList.Add(EachRow);

                }

                foreach (var emp in EmployeeRoster)
                {
                    // Runs one query per employee per day. It takes the first roster entry whose
                    // date, truncated to midnight, equals the current day. With no entry, the
                    // planned times stay "00:00", which calculateRemaining later reads as a
                    // weekend for an absent employee.
                    var todayRoster = db.Roster.Where(x => x.EmployeeId == emp.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();
                    var EachRow = new DepartmentWiseReport()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = emp.Id,
                        EmployeeCode = emp.Code,
                        EmployeeName = emp.Name,
                        EmployeeDeviceCode = emp.DeviceCode,
                        DepartmentCode = emp.GradeGroup == null ? "" : emp.GradeGroup.Section.Department.Code,
                        DepartmentName = emp.GradeGroup == null ? "" : emp.GradeGroup.Section.Department.Name,
                        ShiftTypeId = emp.ShiftTypeId ?? (int)ShiftTypes.Normal,
                        PlannedTimeIn = todayRoster == null ? "00:00" : todayRoster.Shift.StartTime.ToString("hh\\:mm"),
                        PlannedTimeOut = todayRoster == null ? "00:00" : todayRoster.Shift.EndTime.ToString("hh\\:mm"),
                        NoPunch = emp.NoPunch,
                        SinglePunch = emp.singelPunch,
                        TwoPunch = emp.TwoPunch,
                        MultiplePunch = emp.MultiplePunch,
                        FourPunch = emp.fourPunch,
                        EnableFixedOvertimeOnHoliday = emp.EnableFixedOvertimeOnHoliday,
                        FixedOverTimeLength = emp.FixedOverTimeLength,
                        AllowedLateArrival = emp.AllowedLateArrival ?? new TimeSpan(),
                        AllowedEarlyDeparture = emp.AllowedEarlyDeparture ?? new TimeSpan(),
                        MaximumAllowedOverTime = emp.MaximumAllowedOverTime,
                        AllowOverTime = emp.AllowOverTime
                    };
                    calculateRemaining(EachRow, FromDate);
                    reportList.Add(EachRow);

                }
                foreach (var emp in EmployeeWeeklyRoster)
                {

                    var day = FromDate.DayOfWeek;
                    // The weekly roster is matched by weekday number, so the same entry applies to
                    // every matching weekday in the range. Only these rows also set
                    // PlannedBreakOut, taken from the shift's lunch start.
                    var todayRoster = db.WeeklyRoster.Where(x => x.EmployeeId == emp.Id && (int)x.Day == (int)day).FirstOrDefault();
                    var EachRow = new DepartmentWiseReport()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = emp.Id,
                        EmployeeCode = emp.Code,
                        EmployeeName = emp.Name,
                        EmployeeDeviceCode = emp.DeviceCode,
                        DepartmentCode = emp.GradeGroup == null ? "" : emp.GradeGroup.Section.Department.Code,
                        DepartmentName = emp.GradeGroup == null ? "" : emp.GradeGroup.Section.Department.Name,
                        ShiftTypeId = emp.ShiftTypeId ?? (int)ShiftTypes.Night,
                        PlannedTimeIn = todayRoster == null ? "00:00" : todayRoster.Shift.StartTime.ToString("hh\\:mm"),
                        PlannedTimeOut = todayRoster == null ? "00:00" : todayRoster.Shift.EndTime.ToString("hh\\:mm"),
                        NoPunch = emp.NoPunch,
                        SinglePunch = emp.singelPunch,
                        TwoPunch = emp.TwoPunch,
                        MultiplePunch = emp.MultiplePunch,
                        FourPunch = emp.fourPunch,
                        PlannedBreakOut = todayRoster == null ? "00:00" : todayRoster.Shift.LunchStartTime.ToString("hh\\:mm"),
                        EnableFixedOvertimeOnHoliday = emp.EnableFixedOvertimeOnHoliday,
                        FixedOverTimeLength = emp.FixedOverTimeLength,
                        AllowedLateArrival = emp.AllowedLateArrival ?? new TimeSpan(),
                        AllowedEarlyDeparture = emp.AllowedEarlyDeparture ?? new TimeSpan(),
                        MaximumAllowedOverTime = emp.MaximumAllowedOverTime,
                        AllowOverTime = emp.AllowOverTime,


                    };
                    calculateRemaining(EachRow, FromDate);
                    reportList.Add(EachRow);

                }

                // Adding a day keeps the time of day, so WorkDate formatting and the
                // date-truncated queries all work on calendar days.
                FromDate = FromDate.AddDays(1);
            }
            return new ServiceResult<List<DepartmentWiseReport>>()
            {
                Data = reportList,
                Status = ResultStatus.Ok
            };
        }
        /// <summary>
        /// Sets ActualTimeIn and ActualTimeOut from the non-deleted device logs of the row's device
        /// code. It then decides the leave, holiday or weekend status when the row reads as absent.
        /// It needs WorkDate, EmployeeId, ShiftTypeId and the punch flags to be set first.
        /// </summary>
        private void calculateRemaining(DepartmentWiseReport eachRow, DateTime FromDate)
        {
            // An empty TimeSpan formatted "hh\:mm" gives "00:00". That stays the result when the
            // employee has no punch, no logs, or no time out.
            eachRow.ActualTimeIn = new TimeSpan().ToString("hh\\:mm");
            eachRow.ActualTimeOut = new TimeSpan().ToString("hh\\:mm");
            if (!eachRow.NoPunch)
            {

                // Logs are matched on the calendar day only. For the round-the-clock case, the
                // next day's logs are fetched separately below.
                var glogs = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();
                if (glogs != null && glogs.Count() > 0)
                {
                    string standard = eachRow.Standard;
                    if (eachRow.RoundTheClock == true)
                    {
                        // Punches after noon sort first, each group by time; the first of those
                        // becomes the time in, or the earliest log of the day if none are after
                        // noon.
                        var timeInLogs = glogs.OrderByDescending(x => x.DateTime.TimeOfDay > new TimeSpan(12, 0, 0)).ThenBy(x => x.DateTime).ToList();
                        if (timeInLogs.Count > 0)
                            eachRow.ActualTimeIn = timeInLogs.First().DateTime.ToString("HH\\:mm");
                        DateTime tomorowDate = FromDate.AddDays(1);
                        var glogsTomorrow = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(tomorowDate) && x.IsDelete == false).ToList();
                        // Only next-morning punches before noon can close the shift. With logs of
                        // 08:00 and 20:30 today and 07:45 and 09:10 tomorrow, time in is 20:30 and
                        // time out is 07:45, the latter only when TwoPunch is set.
                        glogsTomorrow = glogsTomorrow.Where(x => x.DateTime.TimeOfDay < new TimeSpan(12, 0, 0)).ToList();
                        if (eachRow.TwoPunch == true && glogsTomorrow.Count > 0)
                            eachRow.ActualTimeOut = glogsTomorrow.Min(x => x.DateTime).ToString("HH\\:mm");
                    }
                    else
                    {
                        // The earliest log is the time in. For single-punch employees, or when
                        // there is only one log, the time out stays "00:00". With logs at 08:55,
                        // 13:00 and 17:40, the result is in 08:55 and out 17:40.
                        eachRow.ActualTimeIn = glogs.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        if (eachRow.NoPunch == false && eachRow.SinglePunch == false && glogs.Count > 1)
                            eachRow.ActualTimeOut = glogs.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                    }



                }
            }


            // LeaveName defaults to the first three characters of Remark. A matching leave
            // application or holiday below replaces it.
            eachRow.LeaveName = eachRow.Remark.Substring(0, 3);
            if (eachRow.Absent == "Yes")
            {
                // WorkDate was written with the same format and current culture, so the round trip
                // gives back the row's date at midnight.
                DateTime curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);
                // A leave counts when its truncated start is on or before the day and its end is
                // on or after midnight of the day. When several match, the first is used, and a
                // leave takes precedence over holidays and weekends.
                var leave = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) && x.To >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
                if (leave != null)
                {
                    eachRow.OnLeave = "Yes";
                    eachRow.LeaveName = leave.LeaveMaster.Code;
                }
                else
                {
                    // A holiday only marks the row when this employee is listed in HolidayEmployee
                    // for it; otherwise the weekly off is checked.
                    var holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) && x.EndDate >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    if (holiday != null)
                    {
                        // This re-reads the employee's HolidayEmployee row for the holiday found,
                        // and the row's Holiday navigation supplies the name shown as LeaveName.
                        var holidayEmp = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                        if (holidayEmp != null)
                        {
                            eachRow.Holiday = "Yes";
                            eachRow.LeaveName = holidayEmp.Holiday.Name;
                            // Planned times are cleared only for the no-shift-type group. Roster
                            // employees keep their rostered times on a holiday.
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

                            // DayOfWeek numbers start at Sunday as 0, so OffDayId has to use the
                            // same numbering to match.
                            var dayOfWeek = (int)curdate.DayOfWeek;
                            var weekend = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == dayOfWeek).FirstOrDefault();
                            if (weekend != null)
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
                            // Roster-based employees have no weekly-off list. For them, an absent
                            // day counts as a weekend when no shift was planned, that is, when the
                            // planned time in is "00:00".
                            if (eachRow.PlannedTimeIn == "00:00")
                                eachRow.Weekend = "Yes";
                        }
                    }
                }
            }


        }

    }
}
