/*
 * Builds per-day attendance report rows for a list of employees over an inclusive date range, in
 * three shapes: a full attendance report, a list of punch times, and a worked-hours report with
 * overtime and short time. Each public method takes employees whose ShiftTypeId is ShiftTypes.None
 * through the shift list and looks the rest up per day in roster tables. It then walks the dates
 * one by one and hands each row to a helper that reads that day's punches from GLogData. The
 * attendance and worked-hours helpers then apply office outing, leave, holiday and weekly-off
 * status. All queries share one database context, and the attendance helper also keeps
 * per-employee state between consecutive days.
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
    /// <summary>
    /// An instance holds the database context and the round-the-clock carry-over set. Reusing one
    /// instance for several Get calls therefore carries that set from one call into the next.
    /// </summary>
    public class SMonthlyWiseReport
    {
        /// <summary>
        /// Every query in the class goes through this one context, including the per-row lookups
        /// made inside the day loops, so a report issues several queries per employee per date.
        /// </summary>
        private DalvovanDBContext db;

        /// <summary>
        /// The employees whose previous day was handled as round-the-clock. The rows are processed
        /// day-major (all employees for a day, then the next day), so it is kept per employee.
        /// </summary>
        private HashSet<int> lastDayNightShiftEmployees = new HashSet<int>();

        public SMonthlyWiseReport()
        {
            db = new DalvovanDBContext();
        }
        /// <summary>
        /// Returns one row per employee per date, from FromDate to ToDate inclusive, ordered by
        /// date and within a date by shift-list employees, then Normal, then Night. For example,
        /// the 1st to the 3rd with two employees gives six rows, and a FromDate after ToDate gives
        /// an empty list. Status is always Successful, and any exception from a query or a parse
        /// propagates out instead.
        /// </summary>
        public ServiceResult<List<MonthlyWiseReport>> Get(DateTime FromDate, DateTime ToDate, List<EEmployee> empList)
        {
            var reportList = new List<MonthlyWiseReport>();

            // ShiftTypeId is nullable (the roster rows below fall back with ??), so a null value
            // matches none of the three filters and that employee gets no rows.
            var dynamicShiftEmployees = empList.Where(x => x.ShiftTypeId == (int)ShiftTypes.None).ToList();
            var dayShiftEmployees = empList.Where(x => x.ShiftTypeId == (int)ShiftTypes.Normal).ToList();
            var nightShiftEmployees = empList.Where(x => x.ShiftTypeId == (int)ShiftTypes.Night).ToList();

            // The whole EmployeeShitList table is loaded once and joined in memory, so each
            // employee's template is built before the day loop and copied for every date.
            // DefaultIfEmpty supplies an entry with no Shift, which gives "00:00" planned values.
            // An employee with several entries yields one template, and so one row per date, per
            // entry.
            var singleDateResult = dynamicShiftEmployees.GroupJoin(db.EmployeeShitList.ToList(),
                c => c.Id,
                d => d.EmployeeId,
                (c, joined) => new { c, joined })
                .SelectMany(c => c.joined.DefaultIfEmpty(new EEmployeeShitList()), (c, j) => new MonthlyWiseReport()
                {
                    EmployeeId = c.c.Id,
                    EmployeeDeviceCode = c.c.DeviceCode,
                    EmployeeCode = c.c.Code,
                    EmployeeName = c.c.Name,
                    DepartmentCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Code,
                    DepartmentName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Name,
                    PlannedTimeIn = j.Shift == null ? "00:00" : j.Shift.StartTime.ToString("hh\\:mm"),
                    PlannedTimeOut = j.Shift == null ? "00:00" : j.Shift.EndTime.ToString("hh\\:mm"),
                    PlannedBreakOut = j.Shift == null ? "00:00" : j.Shift.LunchStartTime.ToString("hh\\:mm"),
                    PlannedBreakHour = j.Shift == null ? "00:00" : (j.Shift.LunchStartTime - j.Shift.LunchEndTime).ToString("hh\\:mm"),
                    NoPunch = c.c.NoPunch,
                    SinglePunch = c.c.singelPunch,
                    TwoPunch = c.c.TwoPunch,
                    MultiplePunch = c.c.MultiplePunch,
                    FourPunch = c.c.fourPunch,
                    EnableBreakTime = c.c.AllowBreakTime,
                    EnableFixedOvertimeOnHoliday = c.c.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = c.c.FixedOverTimeLength,
                    AllowedLateArrival = c.c.AllowedLateArrival ?? TimeSpan.FromSeconds(0),
                    AllowedEarlyDeparture = c.c.AllowedEarlyDeparture ?? TimeSpan.FromSeconds(0),
                    MaximumAllowedOverTime = c.c.MaximumAllowedOverTime,
                    MinimumHourForOvertime = c.c.MinimumHourForOvertime,
                    AllowOverTime = c.c.AllowOverTime
                }).ToList();

            // Both bounds are inclusive. FromDate is the loop variable and moves one day per pass,
            // and AddDays keeps whatever time of day it carries.
            while (FromDate <= ToDate)
            {

                foreach (var item in singleDateResult)
                {
                    // ShiftTypeId isn't copied onto these rows, so the ShiftTypes.None checks in
                    // calculateLeaveHoliday see the row type's default value for them.
                    var row = new MonthlyWiseReport()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = item.EmployeeId,
                        EmployeeDeviceCode = item.EmployeeDeviceCode,
                        EmployeeCode = item.EmployeeCode,
                        EmployeeName = item.EmployeeName,
                        DepartmentCode = item.DepartmentCode,
                        DepartmentName = item.DepartmentName,
                        PlannedTimeIn = item.PlannedTimeIn,
                        PlannedTimeOut = item.PlannedTimeOut,
                        NoPunch = item.NoPunch,
                        SinglePunch = item.SinglePunch,
                        TwoPunch = item.TwoPunch,
                        MultiplePunch = item.MultiplePunch,
                        FourPunch = item.FourPunch,
                        EnableBreakTime = item.EnableBreakTime,
                        PlannedBreakOut = item.PlannedBreakOut,
                        PlannedBreakHour = item.PlannedBreakHour,
                        EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                        FixedOverTimeLength = item.FixedOverTimeLength,
                        AllowedLateArrival = item.AllowedLateArrival,
                        AllowedEarlyDeparture = item.AllowedEarlyDeparture,
                        MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                        MinimumHourForOvertime = item.MinimumHourForOvertime,
                        AllowOverTime = item.AllowOverTime
                    };
                    // WorkDate must already be set, because the leave and holiday step inside
                    // parses it back to a date.
                    calculateRemaining(row, FromDate);
                    reportList.Add(row);
                }

                foreach (var item in dayShiftEmployees)
                {
                    // Normal employees get their plan from the Roster entry dated on this exact
                    // day, with only date parts compared in the query. With no entry, the planned
                    // times are "00:00", which calculateLeaveHoliday later reads as a weekly off.
                    var roster = db.Roster.Where(x => x.EmployeeId == item.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();
                    var row = new MonthlyWiseReport()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = item.Id,
                        EmployeeCode = item.Code,
                        EmployeeName = item.Name,
                        EmployeeDeviceCode = item.DeviceCode,
                        DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                        DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                        ShiftTypeId = item.ShiftTypeId ?? (int)ShiftTypes.Normal,
                        PlannedTimeIn = roster == null ? "00:00" : roster.Shift.StartTime.ToString("hh\\:mm"),
                        PlannedTimeOut = roster == null ? "00:00" : roster.Shift.EndTime.ToString("hh\\:mm"),
                        NoPunch = item.NoPunch,
                        SinglePunch = item.singelPunch,
                        TwoPunch = item.TwoPunch,
                        MultiplePunch = item.MultiplePunch,
                        FourPunch = item.fourPunch,
                        EnableBreakTime = item.AllowBreakTime,
                        PlannedBreakOut = roster == null ? "00:00" : roster.Shift.LunchStartTime.ToString("hh\\:mm"),
                        PlannedBreakHour = roster == null ? "00:00" : roster.Shift.LunchDeduction.ToString("hh\\:mm"),
                        EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                        FixedOverTimeLength = item.FixedOverTimeLength,
                        AllowedLateArrival = item.AllowedLateArrival ?? TimeSpan.FromSeconds(0),
                        AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? TimeSpan.FromSeconds(0),
                        MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                        MinimumHourForOvertime = item.MinimumHourForOvertime,
                        AllowOverTime = item.AllowOverTime
                    };
                    calculateRemaining(row, FromDate);
                    reportList.Add(row);
                }



                foreach (var item in nightShiftEmployees)
                {
                    var day = FromDate.DayOfWeek;
                    // Night employees are planned from WeeklyRoster by weekday rather than by
                    // date, so the same plan repeats every week. The integer values of x.Day and
                    // DayOfWeek are compared, and DayOfWeek counts Sunday as 0 and Saturday as 6.
                    var roster = db.WeeklyRoster.Where(x => x.EmployeeId == item.Id && (int)x.Day == (int)day).FirstOrDefault();
                    var row = new MonthlyWiseReport()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = item.Id,
                        EmployeeCode = item.Code,
                        EmployeeName = item.Name,
                        EmployeeDeviceCode = item.DeviceCode,
                        DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                        DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                        ShiftTypeId = item.ShiftTypeId ?? (int)ShiftTypes.Night,
                        PlannedTimeIn = roster == null ? "00:00" : roster.Shift.StartTime.ToString("hh\\:mm"),
                        PlannedTimeOut = roster == null ? "00:00" : roster.Shift.EndTime.ToString("hh\\:mm"),
                        NoPunch = item.NoPunch,
                        SinglePunch = item.singelPunch,
                        TwoPunch = item.TwoPunch,
                        MultiplePunch = item.MultiplePunch,
                        FourPunch = item.fourPunch,
                        EnableBreakTime = item.AllowBreakTime,
                        PlannedBreakOut = roster == null ? "00:00" : roster.Shift.LunchStartTime.ToString("hh\\:mm"),
                        PlannedBreakHour = roster == null ? "00:00" : roster.Shift.LunchDeduction.ToString("hh\\:mm"),
                        EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                        FixedOverTimeLength = item.FixedOverTimeLength,
                        AllowedLateArrival = item.AllowedLateArrival ?? TimeSpan.FromSeconds(0),
                        AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? TimeSpan.FromSeconds(0),
                        MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                        MinimumHourForOvertime = item.MinimumHourForOvertime,
                        AllowOverTime = item.AllowOverTime
                    };
                    calculateRemaining(row, FromDate);
                    reportList.Add(row);

                }

                FromDate =  FromDate.AddDays(1);
            }

            return new ServiceResult<List<MonthlyWiseReport>>()
            {
                Data = reportList,
                Status = ResultStatus.Successful
            };
        }

        /// <summary>
        /// Resets the actual times, then, unless NoPunch is set, picks clock-in and clock-out
        /// either by the round-the-clock rule or by earliest and latest punch, plus break punches
        /// for FourPunch rows. It ends with calculateLeaveHoliday, which can overwrite the actual
        /// times with planned ones. It reads and updates lastDayNightShiftEmployees, so each
        /// employee's rows must arrive in date order.
        /// </summary>
        private void calculateRemaining(MonthlyWiseReport eachRow, DateTime FromDate)
        {
            // These "00:00" values are what a NoPunch row, or a day without punches, keeps.
            eachRow.ActualTimeIn = TimeSpan.Zero.ToString("hh\\:mm");
            eachRow.ActualTimeOut = TimeSpan.Zero.ToString("hh\\:mm");
            eachRow.BreakOut = TimeSpan.Zero.ToString("hh\\:mm");
            eachRow.BreakIn = TimeSpan.Zero.ToString("hh\\:mm");


            if (!eachRow.NoPunch)
            {
                // Soft-deleted punches are excluded here and in the next-day query for
                // round-the-clock rows.
                var punchList = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();
                // PlannedBreakOut is a time of day such as "13:00". Parsed into a TimeSpan, it
                // becomes the offset from FromDate where break punches start. It is parsed before
                // the punch check, so it must be parsable even on days without punches.
                TimeSpan breakHour = TimeSpan.Parse(eachRow.PlannedBreakOut);
                // With no punches, clock-in and clock-out are skipped and
                // lastDayNightShiftEmployees is left as it was. Membership therefore reflects the
                // most recent day that had punches, not necessarily the calendar day before.
                if (punchList != null && punchList.Count() > 0)
                {
                    string standard = eachRow.Standard;
                    // Punches after noon sort first, each group by time, so the earliest afternoon
                    // punch is the clock-in. If there are no afternoon punches, the earliest punch
                    // of the day is taken.
                    if (eachRow.RoundTheClock)
                    {

                        var timeInPunches = punchList.OrderByDescending(x => x.DateTime.TimeOfDay > new TimeSpan(12, 0, 0)).ThenBy(x => x.DateTime).ToList();
                        if (timeInPunches.Count > 0)
                        {
                            // Example: punches at 07:50, 19:58 and 20:05 sort as 19:58, 20:05,
                            // 07:50, so the clock-in is 19:58. Punches only at 07:50 and 08:10
                            // give 07:50. A punch at exactly 12:00:00 counts as morning, since the
                            // test is strictly greater.
                            eachRow.ActualTimeIn = punchList.OrderByDescending(x => x.DateTime.TimeOfDay > new TimeSpan(12, 0, 0)).ThenBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                            // IsManualPunch comes from the chosen clock-in punch's Remark and is
                            // OR-ed with the clock-out punch's below, so it is true if either
                            // chosen punch was entered manually.
                            eachRow.IsManualPunch = punchList.OrderByDescending(x => x.DateTime.TimeOfDay > new TimeSpan(12, 0, 0)).ThenBy(x => x.DateTime).First().Remark == "Manual";
                        }

                        // The clock-out of a round-the-clock row is read from the next calendar
                        // day, and only punches strictly before noon there can close the shift.
                        DateTime tomorowDate = FromDate.AddDays(1);
                        var nextDayPunches = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(tomorowDate) && x.IsDelete == false).ToList();
                        nextDayPunches = nextDayPunches.Where(x => x.DateTime.TimeOfDay < new TimeSpan(12, 0, 0)).ToList();
                        if (eachRow.TwoPunch && nextDayPunches.Count > 0)
                        {
                            // The earliest of those morning punches is the clock-out: next-day
                            // punches at 06:02, 06:10 and 14:00 leave 06:02 and 06:10, giving
                            // 06:02. Rows without TwoPunch keep "00:00".
                            eachRow.ActualTimeOut = nextDayPunches.Min(x => x.DateTime).ToString("HH\\:mm");
                            eachRow.IsManualPunch |= nextDayPunches.OrderBy(x => x.DateTime).First().Remark == "Manual";
                        }
                        // Afternoon punches were preferred above, so this only clears the clock-in
                        // when the day had no afternoon punch. For example, a night shift ending
                        // at 07:55 with no later punch leaves ActualTimeIn at "07:55", which then
                        // becomes "00:00".
                        if (lastDayNightShiftEmployees.Contains(eachRow.EmployeeId))
                        {
                            // If the employee's previous day was handled as round-the-clock, a
                            // morning clock-in is treated as the tail of that night shift and
                            // cleared to "00:00".
                            if (TimeSpan.Parse(eachRow.ActualTimeIn) < new TimeSpan(12, 0, 0))
                            {
                                eachRow.ActualTimeIn = "00:00";
                            }
                        }
                        // Marks the employee, so the next processed day with punches treats a
                        // morning clock-in as the end of this shift.
                        lastDayNightShiftEmployees.Add(eachRow.EmployeeId);
                    }
                    else
                    {
                        // Rows not handled as round-the-clock take the earliest punch of the day
                        // as clock-in.
                        eachRow.ActualTimeIn = punchList.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        eachRow.IsManualPunch = punchList.OrderBy(x => x.DateTime).First().Remark == "Manual";
                        // After a round-the-clock day, a morning first punch is cleared even when
                        // later punches exist. Punches at 07:55 and 17:00 give ActualTimeIn
                        // "00:00" and ActualTimeOut "17:00".
                        if (lastDayNightShiftEmployees.Contains(eachRow.EmployeeId))
                        {
                            if (TimeSpan.Parse(eachRow.ActualTimeIn) < new TimeSpan(12, 0, 0))
                            {
                                eachRow.ActualTimeIn = "00:00";
                            }
                        }
                        // SinglePunch rows and days with one punch keep ActualTimeOut at "00:00".
                        // Otherwise the latest punch is the clock-out, so punches at 08:01, 12:30
                        // and 17:04 give in 08:01 and out 17:04.
                        if (!eachRow.NoPunch && !eachRow.SinglePunch && punchList.Count() > 1)
                        {
                            eachRow.ActualTimeOut = punchList.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                            eachRow.IsManualPunch |= punchList.OrderByDescending(x => x.DateTime).First().Remark == "Manual";
                        }
                        // Removing the employee ends the carry-over, so only a day handled as
                        // round-the-clock affects the next day with punches.
                        lastDayNightShiftEmployees.Remove(eachRow.EmployeeId);

                    }
                }

                // This runs for FourPunch rows even when the punch list is empty, and both break
                // times then stay "00:00".
                if (eachRow.FourPunch)
                {
                    // FromDate moves to the planned break-out on this date: a midnight FromDate
                    // plus "13:00" gives 13:00 that day. The shifted value is also what goes to
                    // calculateLeaveHoliday, which ignores that argument and reads the date from
                    // WorkDate.
                    FromDate = FromDate.AddTicks(breakHour.Ticks);
                    // Only punches at or after the planned break-out moment remain, and punches
                    // sharing an exact timestamp are collapsed to one.
                    punchList = punchList.Where(x => x.DateTime >= FromDate).DistinctBy(x => x.DateTime).ToList();
                    // This holds when PlannedBreakOut is "00:00" (the default for a row with no
                    // shift) and FromDate is at midnight. No punch was filtered out, so the first
                    // punch is the clock-in and the second and third are the break-out and
                    // break-in. Skip(2).Take(2).First() yields the third punch.
                    if (FromDate.ToString("HH\\:mm") == "00:00")
                    {
                        if (punchList.Count() > 1)
                        {
                            eachRow.BreakOut = punchList.OrderBy(x => x.DateTime).Skip(1).Take(1).First().DateTime.ToString("HH\\:mm");

                        }
                        if (punchList.Count() > 2)
                        {
                            eachRow.BreakIn = punchList.OrderBy(x => x.DateTime).Skip(2).Take(2).First().DateTime.ToString("HH\\:mm");
                        }
                    }
                    else
                    {
                        // Otherwise the first punch at or after the planned break-out is the
                        // break-out and the next is the break-in. With PlannedBreakOut "13:00" and
                        // punches at 08:58, 13:02, 13:47 and 17:30, BreakOut is 13:02 and BreakIn
                        // is 13:47.
                        if (punchList.Count() > 0)
                            eachRow.BreakOut = punchList.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        if (punchList.Count() > 1)
                            eachRow.BreakIn = punchList.OrderBy(x => x.DateTime).Skip(1).Take(1).First().DateTime.ToString("HH\\:mm");

                    }

                }
            }

            // This is called for every row, NoPunch rows included, so status is set whatever the
            // punch settings.
            calculateLeaveHoliday(eachRow, FromDate);
        }

        /// <summary>
        /// Precedence: an official outing overrides leave and holiday. Leave overrides holiday, and
        /// holiday overrides the weekly off. WorkDate is parsed back with the "dd/MM/yyyy" pattern
        /// and the culture it was written with.
        /// </summary>
        private void calculateLeaveHoliday(AttendanceReportDetailViewModel eachRow, DateTime FromDate)
        {
            var curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);

            // Outing, leave and holiday records match when the date lies within their range, both
            // ends inclusive, with only date parts compared. With overlapping records,
            // FirstOrDefault without ordering takes whichever the database returns first.
            var officeInOut = db.OfficeInOut.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate)
            && DbFunctions.TruncateTime(x.To) >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();

            if (officeInOut != null)
            {
                eachRow.OnOfficeOut = "Yes";
                eachRow.LeaveName = "[OO] " + officeInOut.Remark;
                // The outing counts as attendance at planned hours. Actual times are copied before
                // the holiday or weekly-off steps below clear the planned ones, so actual keeps
                // the shift times while planned becomes "00:00".
                eachRow.ActualTimeIn = eachRow.PlannedTimeIn;
                eachRow.ActualTimeOut = eachRow.PlannedTimeOut;
                // Only a holiday linked to this employee through HolidayEmployee is found. On an
                // outing day it clears the planned times but sets neither Holiday nor LeaveName,
                // so the "[OO]" remark stays.
                var holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) &&
                DbFunctions.TruncateTime(x.EndDate) >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                if (holiday != null)
                {
                    var holidayEmployee = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                    if (holidayEmployee != null)
                    {
                        eachRow.PlannedTimeIn = "00:00";
                        eachRow.PlannedTimeOut = "00:00";
                    }
                }



                // Weekly offs for ShiftTypes.None rows come from EmployeeWOList, with OffDayId
                // compared to the DayOfWeek number. Other rows count as a weekend when they have
                // no planned clock-in.
                if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                {
                    var day = (int)curdate.DayOfWeek;
                    var checkOff = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == day).FirstOrDefault();
                    if (checkOff != null)
                    {
                        eachRow.Weekend = "Yes";
                        // If the holiday step already cleared the planned times, this copy sets
                        // the actual times to "00:00" as well.
                        eachRow.ActualTimeIn = eachRow.PlannedTimeIn;
                        eachRow.ActualTimeOut = eachRow.PlannedTimeOut;
                        if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                        {
                            eachRow.PlannedTimeIn = "00:00";
                            eachRow.PlannedTimeOut = "00:00";
                        }
                    }
                }
                else if (eachRow.PlannedTimeIn == "00:00")
                {
                    // PlannedTimeIn is "00:00" either when no roster entry matched or when the
                    // holiday step above cleared it, so an outing on such a holiday also sets
                    // Weekend. The actual times then become "00:00".
                    eachRow.Weekend = "Yes";
                    eachRow.ActualTimeIn = eachRow.PlannedTimeIn;
                    eachRow.ActualTimeOut = eachRow.PlannedTimeOut;
                }

            }
            else
            {

                // Without an outing, a leave application covering the date takes precedence over
                // holiday and weekend. It leaves the actual and planned times as
                // calculateRemaining set them.
                var leaveApplication = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate)
                && DbFunctions.TruncateTime(x.To) >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
                if (leaveApplication != null)
                {
                    eachRow.OnLeave = "Yes";
                    eachRow.LeaveName = leaveApplication.LeaveMaster.Name;
                }
                else
                {
                    // The day counts as a holiday only if a holiday covering the date is linked to
                    // this employee. Without one, the weekend is checked.
                    var holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) &&
                DbFunctions.TruncateTime(x.EndDate) >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    if (holiday != null)
                    {
                        var holidayEmployee = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                        if (holidayEmployee != null)
                        {
                            eachRow.Holiday = "Yes";
                            eachRow.LeaveName = holidayEmployee.Holiday.Name;
                            // Planned times are cleared only for ShiftTypes.None rows, so
                            // roster-based rows keep their rostered times on a holiday.
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";
                            }
                        }
                    }
                    else
                    {
                        // This is the same weekly-off rule as in the outing branch, except that
                        // the actual times are left as punched.
                        if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                        {
                            var day = (int)curdate.DayOfWeek;
                            var checkOff = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == day).FirstOrDefault();
                            if (checkOff != null)
                            {
                                eachRow.Weekend = "Yes";
                                if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                                {
                                    eachRow.PlannedTimeIn = "00:00";
                                    eachRow.PlannedTimeOut = "00:00";
                                }
                            }
                        }
                        else if (eachRow.PlannedTimeIn == "00:00")
                        {
                            // For roster-based rows a missing plan alone marks the weekend;
                            // otherwise Weekend stays unset.
                            eachRow.Weekend = "Yes";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists each day's punch times per employee over the same inclusive range, ordered by
        /// date, then shift-list employees, then the rest. Unlike Get, every employee whose
        /// ShiftTypeId isn't ShiftTypes.None, null included, goes into the second group. No planned
        /// times or leave status are computed.
        /// </summary>
        public ServiceResult<List<MultipunchReportViewModel>> GetMultiPunch(DateTime FromDate, DateTime ToDate, List<EEmployee> EmployeeList)
        {
            var reportList = new List<MultipunchReportViewModel>();

            var dynamicShiftEmployees = EmployeeList.Where(x => x.ShiftTypeId == (int)ShiftTypes.None).ToList();
            // This query isn't materialized, so it is re-evaluated over EmployeeList on each date.
            var otherEmployees = EmployeeList.Where(x => x.ShiftTypeId != (int)ShiftTypes.None);

            // The join only decides how many rows each shift-list employee gets: one per
            // EmployeeShitList entry, or one when there is none. No shift data is copied.
            var singleDateResult = dynamicShiftEmployees.GroupJoin(db.EmployeeShitList.ToList(),
                c => c.Id,
                d => d.EmployeeId,
                (c, joined) => new { c, joined })
                .SelectMany(c => c.joined.DefaultIfEmpty(new EEmployeeShitList()), (c, j) => new MultipunchReportViewModel()
                {
                    EmployeeId = c.c.Id,
                    EmployeeDeviceCode = c.c.DeviceCode,
                    EmployeeCode = c.c.Code,
                    EmployeeName = c.c.Name,
                    DepartmentCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Code,
                    DepartmentName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Name,
                }).ToList();

            while (FromDate <= ToDate)
            {

                foreach (var item in singleDateResult)
                {
                    var row = new MultipunchReportViewModel()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = item.EmployeeId,
                        EmployeeDeviceCode = item.EmployeeDeviceCode,
                        EmployeeCode = item.EmployeeCode,
                        EmployeeName = item.EmployeeName,
                        DepartmentCode = item.DepartmentCode,
                        DepartmentName = item.DepartmentName
                    };
                    // Overload resolution picks the MultipunchReportViewModel helper from the
                    // row's type, and that helper fills PunchTime only.
                    calculateRemaining(row, FromDate);
                    reportList.Add(row);
                }
                foreach (var item in otherEmployees)
                {
                    var roster = db.Roster.Where(x => x.EmployeeId == item.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();
                    var row = new MultipunchReportViewModel()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = item.Id,
                        EmployeeCode = item.Code,
                        EmployeeName = item.Name,
                        EmployeeDeviceCode = item.DeviceCode,
                        DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                        DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name
                    };
                    calculateRemaining(row, FromDate);
                    reportList.Add(row);
                }

                FromDate = FromDate.AddDays(1);
            }

            return new ServiceResult<List<MultipunchReportViewModel>>()
            {
                Data = reportList,
                Status = ResultStatus.Successful
            };
        }

        /// <summary>
        /// Punches are taken in time order, which the five-minute gap rule relies on.
        /// </summary>
        private void calculateRemaining(MultipunchReportViewModel eachRow, DateTime FromDate)
        {
            // Soft-deleted punches are excluded, and sorting by time lets the gap rule below
            // compare each punch with the last kept one.
            var punchList = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).OrderBy(x => x.DateTime).ToList();


            // Punches are reduced to one per minute by their minute-resolution text, so swipes at
            // 08:00:10 and 08:00:50 count once.
            punchList = punchList.DistinctBy(x => x.DateTime.ToString("yyyy/MM/dd HH:mm")).ToList();
            DateTime prev = default(DateTime);
            var filteredPunchList = new List<EGLogData>();
            int i = 0;
            // The first punch is always kept. Each later punch is dropped when it lies within five
            // minutes, inclusive, of the last kept punch rather than the last seen one. For
            // example, with 08:00, 08:04 and 08:09, 08:04 is dropped, and 08:09 is kept because it
            // is nine minutes after 08:00.
            foreach (var item in punchList)
            {
                if (i++ > 0)
                {
                    if ((item.DateTime - prev).TotalMinutes <= 5)
                        continue;
                }
                prev = item.DateTime;
                filteredPunchList.Add(item);
            }
            foreach (var item in filteredPunchList)
            {
                // Each kept punch appends a comma and its time, so a row starting without
                // PunchTime reads like ",08:00,08:09". A day without punches leaves PunchTime
                // untouched.
                eachRow.PunchTime += "," + item.DateTime.ToString("HH\\:mm");
            }

        }

        /// <summary>
        /// Builds per-day worked-hours rows with the same employee split, range and ordering as
        /// Get, but plans only the shift length. ShiftHours comes from the shift list for
        /// ShiftTypes.None employees, from the day's Roster for Normal and from WeeklyRoster by
        /// weekday for Night. A missing plan gives "00:00", and employees with a null ShiftTypeId
        /// get no rows.
        /// </summary>
        public ServiceResult<List<DynamicShiftReportViewModel>> GetDynamicShiftReport(DateTime FromDate, DateTime ToDate, List<EEmployee> EmployeeList)
        {
            var reportList = new List<DynamicShiftReportViewModel>();

            var dynamicShiftEmployees = EmployeeList.Where(x => x.ShiftTypeId == (int)ShiftTypes.None).ToList();
            var dayShiftEmployees = EmployeeList.Where(x => x.ShiftTypeId == (int)ShiftTypes.Normal).ToList();
            var nightShiftEmployees = EmployeeList.Where(x => x.ShiftTypeId == (int)ShiftTypes.Night).ToList();


            var singleDateResult = dynamicShiftEmployees.GroupJoin(db.EmployeeShitList.ToList(),
                c => c.Id,
                d => d.EmployeeId,
                (c, joined) => new { c, joined })
                .SelectMany(c => c.joined.DefaultIfEmpty(new EEmployeeShitList()), (c, j) => new DynamicShiftReportViewModel()
                {
                    EmployeeId = c.c.Id,
                    EmployeeDeviceCode = c.c.DeviceCode,
                    EmployeeCode = c.c.Code,
                    EmployeeName = c.c.Name,
                    DepartmentCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Code,
                    DepartmentName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Name,
                    SectionCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Code,
                    SectionName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Name,
                    PlannedHours = j.Shift == null ? "00:00" : j.Shift.ShiftHours.ToString("hh\\:mm")
                }).ToList();

            while (FromDate <= ToDate)
            {

                foreach (var item in singleDateResult)
                {
                    var row = new DynamicShiftReportViewModel()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = item.EmployeeId,
                        EmployeeDeviceCode = item.EmployeeDeviceCode,
                        EmployeeCode = item.EmployeeCode,
                        EmployeeName = item.EmployeeName,
                        DepartmentCode = item.DepartmentCode,
                        DepartmentName = item.DepartmentName,
                        SectionCode = item.SectionCode,
                        SectionName = item.SectionName,
                        PlannedHours = item.PlannedHours
                    };
                    calculateRemainingforDynamic(row, FromDate);
                    reportList.Add(row);
                }

                foreach (var item in dayShiftEmployees)
                {
                    var roster = db.Roster.Where(x => x.EmployeeId == item.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();
                    var row = new DynamicShiftReportViewModel()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = item.Id,
                        EmployeeCode = item.Code,
                        EmployeeName = item.Name,
                        EmployeeDeviceCode = item.DeviceCode,
                        DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                        DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                        SectionCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Code,
                        SectionName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Name,
                        PlannedHours = roster == null ? "00:00" : roster.Shift.ShiftHours.ToString("hh\\:mm")
                    };
                    calculateRemainingforDynamic(row, FromDate);
                    reportList.Add(row);
                }



                foreach (var item in nightShiftEmployees)
                {
                    var day = FromDate.DayOfWeek;
                    var roster = db.WeeklyRoster.Where(x => x.EmployeeId == item.Id && (int)x.Day == (int)day).FirstOrDefault();
                    var row = new DynamicShiftReportViewModel()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = item.Id,
                        EmployeeCode = item.Code,
                        EmployeeName = item.Name,
                        EmployeeDeviceCode = item.DeviceCode,
                        DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                        DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                        SectionCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Code,
                        SectionName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Name,
                        PlannedHours = roster == null ? "00:00" : roster.Shift.ShiftHours.ToString("hh\\:mm")
                    };
                    calculateRemainingforDynamic(row, FromDate);
                    reportList.Add(row);

                }

                FromDate = FromDate.AddDays(1);
            }

            return new ServiceResult<List<DynamicShiftReportViewModel>>()
            {
                Data = reportList,
                Status = ResultStatus.Successful
            };
        }

        /// <summary>
        /// Pairs the filtered punches into in/out intervals to get hours worked and compares them
        /// with PlannedHours to get overtime (OT) and short time (ST). It then fills up to four
        /// In/Out column pairs and sets Remarks from outing, leave, holiday and weekly-off status.
        /// </summary>
        private void calculateRemainingforDynamic(DynamicShiftReportViewModel eachRow, DateTime FromDate)
        {
            var punchList = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).OrderBy(x => x.DateTime).ToList();
            eachRow.TotalHours = "00:00";

            // The per-minute and five-minute-gap filtering is the same as in the punch-list
            // report, so both reports keep the same punches for a day.
            punchList = punchList.DistinctBy(x => x.DateTime.ToString("yyyy/MM/dd HH:mm")).ToList();
            DateTime prev = default(DateTime);
            var filteredPunchList = new List<EGLogData>();
            int i = 0;
            foreach (var item in punchList)
            {
                if (i++ > 0)
                {
                    if ((item.DateTime - prev).TotalMinutes <= 5)
                        continue;
                }
                prev = item.DateTime;
                filteredPunchList.Add(item);
            }
            TimeSpan hoursWorked = new TimeSpan(0, 0, 0);
            for (int j = 0; j < filteredPunchList.Count; j++)
            {
                // (j + 1 & 1) parses as ((j + 1) & 1) and is 0 for odd j, so punches pair as 0-1,
                // 2-3 and so on. For example, 08:00, 12:00, 13:00 and 17:30 give 4:00 + 4:30 =
                // 8:30. A trailing unpaired punch adds nothing, so a single punch gives zero
                // hours.
                if ((j + 1 & 1) == 0)
                {
                    // Subtracting times of day works because every punch comes from the same
                    // queried date.
                    hoursWorked = hoursWorked + (filteredPunchList[j].DateTime.TimeOfDay - filteredPunchList[j - 1].DateTime.TimeOfDay);
                }

                eachRow.PunchTime += "," + filteredPunchList[j].DateTime.ToString("HH\\:mm");
                // Only the first eight punches fill the In/Out columns; later ones still count
                // towards hours and appear in PunchTime.
                switch (j)
                {
                    case 0:
                        eachRow.In1 = filteredPunchList[j].DateTime.ToString("HH\\:mm");
                        break;
                    case 1:
                        eachRow.Out1 = filteredPunchList[j].DateTime.ToString("HH\\:mm");
                        break;
                    case 2:
                        eachRow.In2 = filteredPunchList[j].DateTime.ToString("HH\\:mm");
                        break;
                    case 3:
                        eachRow.Out2 = filteredPunchList[j].DateTime.ToString("HH\\:mm");
                        break;
                    case 4:
                        eachRow.In3 = filteredPunchList[j].DateTime.ToString("HH\\:mm");
                        break;
                    case 5:
                        eachRow.Out3 = filteredPunchList[j].DateTime.ToString("HH\\:mm");
                        break;
                    case 6:
                        eachRow.In4 = filteredPunchList[j].DateTime.ToString("HH\\:mm");
                        break;
                    case 7:
                        eachRow.Out4 = filteredPunchList[j].DateTime.ToString("HH\\:mm");
                        break;

                }
            }

            eachRow.TotalHours = hoursWorked.ToString("hh\\:mm");
            eachRow.OT = "00:00";
            eachRow.ST = "00:00";
            // PlannedHours is always "hh:mm" text from the builders above. Overtime is worked
            // minus planned and short time is planned minus worked, so at most one is non-zero. A
            // plan of 08:00 gives OT 00:30 with 08:30 worked and ST 00:45 with 07:15 worked. With
            // a "00:00" plan, all worked time is overtime.
            if (TimeSpan.Parse(eachRow.PlannedHours) < hoursWorked)
            {
                eachRow.OT = (hoursWorked - TimeSpan.Parse(eachRow.PlannedHours)).ToString("hh\\:mm");
            }
            else if (TimeSpan.Parse(eachRow.PlannedHours) > hoursWorked)
            {
                eachRow.ST = (TimeSpan.Parse(eachRow.PlannedHours) - hoursWorked).ToString("hh\\:mm");
            }

            // Zero worked time, including a day with one kept punch, counts as Absent before
            // status is applied.
            if (hoursWorked.ToString("hh\\:mm") == "00:00")
            {
                eachRow.Remarks = "Absent";
            }
            else
            {
                eachRow.Remarks = "Present";
            }


            // The date is parsed back from WorkDate with the format and culture it was written
            // with, not taken from FromDate.
            var curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);

            var officeInOut = db.OfficeInOut.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate)
            && DbFunctions.TruncateTime(x.To) >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();

            // Unlike calculateLeaveHoliday, an outing doesn't stop the checks below, so any later
            // Remarks assignment that is reached replaces the "[OO]" remark.
            if (officeInOut != null)
            {
                eachRow.Remarks = "[OO] " + officeInOut.Remark;
            }

            var leaveApplication = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate)
            && DbFunctions.TruncateTime(x.To) >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();

            // Here LeaveName holds the leave code, and Remarks reads as "<code> - (<name>)".
            if (leaveApplication != null)
            {
                eachRow.OnLeave = "Yes";
                eachRow.LeaveName = leaveApplication.LeaveMaster.Code;
                eachRow.Remarks = leaveApplication.LeaveMaster.Code + " - (" + leaveApplication.LeaveMaster.Name + ")";
            }
            else
            {
                var holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) &&
             DbFunctions.TruncateTime(x.EndDate) >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                // Only a holiday covering the date and linked to this employee through
                // HolidayEmployee counts, and its name becomes both LeaveName and Remarks.
                if (holiday != null)
                {
                    var holidayEmployee = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                    if (holidayEmployee != null)
                    {
                        eachRow.Holiday = "Yes";
                        eachRow.LeaveName = holidayEmployee.Holiday.Name;
                        eachRow.Remarks = holidayEmployee.Holiday.Name;
                    }
                }
                else
                {
                    // GetDynamicShiftReport never sets ShiftTypeId on its rows, so this test
                    // compares the row type's default value with ShiftTypes.None. When it matches,
                    // an EmployeeWOList entry for the weekday marks a weekend; otherwise the
                    // punch-based remark stays.
                    if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                    {
                        var day = (int)curdate.DayOfWeek;
                        var checkOff = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == day).FirstOrDefault();
                        if (checkOff != null)
                        {
                            eachRow.Weekend = "Yes";
                            eachRow.Remarks = "Weekend";
                        }
                    }
                    else if (eachRow.PlannedHours == "00:00")
                    {
                        // Outside the ShiftTypes.None case, a "00:00" plan alone marks the day as
                        // a weekend.
                        eachRow.Weekend = "Yes";
                        eachRow.Remarks = "Weekend";
                    }
                    else
                    {
                        eachRow.Remarks = "Absent";
                    }
                }
            }
        }




    }
}
