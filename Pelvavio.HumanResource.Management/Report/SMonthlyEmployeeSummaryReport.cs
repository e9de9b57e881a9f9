/*
 * Builds a day-by-day attendance summary for a given employee list over a date range, with one row
 * per employee template per calendar day. Get sorts employees into three groups by ShiftTypeId.
 * Each group takes its planned in and out times from a different source: a fixed shift assignment,
 * a dated roster, or a weekly roster keyed by weekday. Every row then passes through
 * calculateRemaining, which reads that day's punch logs for actual times. calculateRemaining then
 * calls calculateLeaveHoliday, which can mark the row as office-out, leave, holiday or weekend and
 * overwrite times. All three methods share the one database context created in the constructor.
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
    public class SMonthlyEmployeeSummaryReport
    {
        DalvovanDBContext db;
        public SMonthlyEmployeeSummaryReport()
        {
            db = new DalvovanDBContext();
        }
        /// <summary>
        /// Days are walked inclusively from FromDate to ToDate, and the time of day is part of the
        /// comparison. For example, FromDate 1 Mar 08:00 and ToDate 3 Mar 00:00 give rows for 1 and
        /// 2 Mar only. If FromDate is after ToDate, the result is an empty list that is still
        /// marked Successfull. Employees whose ShiftTypeId is none of the three handled values get
        /// no rows.
        /// </summary>
        public ServiceResult<List<MonthlyEmployeeSummaryReport>> Get(DateTime FromDate, DateTime ToDate, List<EEmployee> employeeList)
        {
            List<MonthlyEmployeeSummaryReport> monthAttendanceList = new List<MonthlyEmployeeSummaryReport>();

            // A null ShiftTypeId counts as None, so employees with no shift type fall into the
            // fixed-shift group.
            var generalShiftedEmployeeList = employeeList.Where(x => x.ShiftTypeId == (int)ShiftTypes.None || x.ShiftTypeId == null).ToList();
            // Normal employees read planned times from the dated Roster, and Night employees (held
            // in weeklyEmployeeList) read them from WeeklyRoster by weekday.
            var shiftEmployeeList = employeeList.Where(x => x.ShiftTypeId == (int)ShiftTypes.Normal).ToList();
            var weeklyEmployeeList = employeeList.Where(x => x.ShiftTypeId == (int)ShiftTypes.Night).ToList();

            // Left join against the whole EmployeeShitList table, which is loaded into memory
            // first. An employee with no entry gets an empty EEmployeeShitList, whose null Shift
            // gives "00:00" planned times. An employee with two entries yields two templates, and
            // so two rows per day. ShiftTypeId is not set here, unlike in the other groups, so the
            // None checks in calculateLeaveHoliday see its default value.
            var generalShiftEmployees = generalShiftedEmployeeList.GroupJoin(db.EmployeeShitList.ToList(), c => c.Id, d => d.EmployeeId, (c, joined) => new { c, joined })
            .SelectMany(c => c.joined.DefaultIfEmpty(new EEmployeeShitList())
            , (c, j) => new MonthlyEmployeeSummaryReport()
            {
                EmployeeId = c.c.Id,
                EmployeeDeviceCode = c.c.DeviceCode,
                EmployeeCode = c.c.Code,
                EmployeeName = c.c.Name,
                DepartmentCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Code,
                DepartmentName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Name,
                SectionCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Code,
                SectionName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Name,
                PlannedTimeIn = j.Shift == null ? "00:00" : j.Shift.StartTime.ToString(@"hh\:mm"),
                PlannedTimeOut = j.Shift == null ? "00:00" : j.Shift.EndTime.ToString(@"hh\:mm"),

                NoPunch = c.c.NoPunch,
                SinglePunch = c.c.singelPunch,
                TwoPunch = c.c.TwoPunch,
                MultiplePunch = c.c.MultiplePunch,
                FourPunch = c.c.fourPunch,

                EnableFixedOvertimeOnHoliday = c.c.EnableFixedOvertimeOnHoliday,
                FixedOverTimeLength = c.c.FixedOverTimeLength,
                AllowedLateArrival = c.c.AllowedLateArrival ?? new TimeSpan(),
                AllowedEarlyDeparture = c.c.AllowedEarlyDeparture ?? new TimeSpan(),
                MaximumAllowedOverTime = c.c.MaximumAllowedOverTime,
                MinimumHourForOvertime = c.c.MinimumHourForOvertime,
                AllowOverTime = c.c.AllowOverTime
            }).ToList();

            List<DateTime> AttendanceDateList = new List<DateTime>();
            // FromDate is advanced in place and serves as the current day. Within a day, rows are
            // added in group order: fixed shift, then roster, then weekly roster.
            while (FromDate <= ToDate)
            {
                foreach (var eachRow in generalShiftEmployees)
                {
                    // A fresh row is built each day because the helpers write actual times and
                    // flags into it. Writing into the template would carry one day's values into
                    // the next.
                    MonthlyEmployeeSummaryReport eachAttRep = new MonthlyEmployeeSummaryReport()
                    {
                        WorkDate = FromDate.ToString(@"dd/MM/yyyy"),
                        EmployeeId = eachRow.EmployeeId,
                        EmployeeDeviceCode = eachRow.EmployeeDeviceCode,
                        EmployeeCode = eachRow.EmployeeCode,
                        EmployeeName = eachRow.EmployeeName,
                        DepartmentCode = eachRow.DepartmentCode,
                        DepartmentName = eachRow.DepartmentName,
                        SectionCode = eachRow.SectionCode,
                        SectionName = eachRow.SectionName,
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
                        MinimumHourForOvertime = eachRow.MinimumHourForOvertime,
                        AllowOverTime = eachRow.AllowOverTime
                    };
                    calculateRemaining(eachAttRep, FromDate);
                    monthAttendanceList.Add(eachAttRep);
                }

                foreach (var item in shiftEmployeeList)
                {
                    // Runs one Roster query per employee per day, matching on the date part only,
                    // and uses the first row returned. With no roster row, the planned times stay
                    // "00:00", which calculateLeaveHoliday later treats as a weekend.
                    var emplRoster = db.Roster.Where(x => x.EmployeeId == item.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();
                    // ShiftTypeId already equals Normal because of the filter above, so the ??
                    // fallback does not change it.
                    MonthlyEmployeeSummaryReport eachAttRep = new MonthlyEmployeeSummaryReport()
                    {
                        WorkDate = FromDate.ToString(@"dd/MM/yyyy"),
                        EmployeeId = item.Id,
                        EmployeeCode = item.Code,
                        EmployeeName = item.Name,
                        EmployeeDeviceCode = item.DeviceCode,
                        DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                        DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                        SectionCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Code,
                        SectionName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Name,
                        ShiftTypeId = item.ShiftTypeId ?? (int)ShiftTypes.Normal,
                        PlannedTimeIn = emplRoster == null ? "00:00" : emplRoster.Shift.StartTime.ToString(@"hh\:mm"),
                        PlannedTimeOut = emplRoster == null ? "00:00" : emplRoster.Shift.EndTime.ToString(@"hh\:mm"),
                        NoPunch = item.NoPunch,
                        SinglePunch = item.singelPunch,
                        TwoPunch = item.TwoPunch,
                        MultiplePunch = item.MultiplePunch,
                        FourPunch = item.fourPunch,
                        EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                        FixedOverTimeLength = item.FixedOverTimeLength,
                        AllowedLateArrival = item.AllowedLateArrival ?? new TimeSpan(),
                        AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? new TimeSpan(),
                        MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                        MinimumHourForOvertime = item.MinimumHourForOvertime,
                        AllowOverTime = item.AllowOverTime
                    };
                    calculateRemaining(eachAttRep, FromDate);
                    monthAttendanceList.Add(eachAttRep);
                }

                foreach (var item in weeklyEmployeeList)
                {
                    // The cast of Day is compared with DayOfWeek, where Sunday is 0 and Saturday
                    // is 6, so Day must use the same numbering. The same entry applies to that
                    // weekday in every week of the range.
                    var emplWeeklyRoster = db.WeeklyRoster.Where(x => x.EmployeeId == item.Id && (int)x.Day == (int)FromDate.DayOfWeek).FirstOrDefault();
                    // Only this group also fills PlannedBreakOut, taken from the shift's lunch
                    // start time.
                    MonthlyEmployeeSummaryReport eachAttRep = new MonthlyEmployeeSummaryReport()
                    {
                        WorkDate = FromDate.ToString(@"dd/MM/yyyy"),
                        EmployeeId = item.Id,
                        EmployeeCode = item.Code,
                        EmployeeName = item.Name,
                        EmployeeDeviceCode = item.DeviceCode,
                        DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                        DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                        SectionCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Code,
                        SectionName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Name,
                        ShiftTypeId = item.ShiftTypeId ?? (int)ShiftTypes.Night,
                        PlannedTimeIn = emplWeeklyRoster == null ? "00:00" : emplWeeklyRoster.Shift.StartTime.ToString(@"hh\:mm"),
                        PlannedTimeOut = emplWeeklyRoster == null ? "00:00" : emplWeeklyRoster.Shift.EndTime.ToString(@"hh\:mm"),
                        NoPunch = item.NoPunch,
                        SinglePunch = item.singelPunch,
                        TwoPunch = item.TwoPunch,
                        MultiplePunch = item.MultiplePunch,
                        FourPunch = item.fourPunch,
                        PlannedBreakOut = emplWeeklyRoster == null ? "00:00" : emplWeeklyRoster.Shift.LunchStartTime.ToString(@"hh\:mm"),
                        EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                        FixedOverTimeLength = item.FixedOverTimeLength,
                        AllowedLateArrival = item.AllowedLateArrival ?? new TimeSpan(),
                        AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? new TimeSpan(),
                        MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                        MinimumHourForOvertime = item.MinimumHourForOvertime,
                        AllowOverTime = item.AllowOverTime
                    };
                    calculateRemaining(eachAttRep, FromDate);
                    monthAttendanceList.Add(eachAttRep);
                }

                // The time of day of FromDate is kept, and the loop condition compares it against
                // ToDate.
                FromDate = FromDate.AddDays(1);
            }
            return new ServiceResult<List<MonthlyEmployeeSummaryReport>>
            {
                Data = monthAttendanceList,
                Status = ResultStatus.Successfull
            };
        }

        /// <summary>
        /// Fills ActualTimeIn and ActualTimeOut from the GLogData rows whose EnrollId equals the
        /// row's device code, then passes the row to calculateLeaveHoliday. Both times stay "00:00"
        /// for NoPunch rows or when there is no non-deleted punch that day.
        /// </summary>
        void calculateRemaining(MonthlyEmployeeSummaryReport eachRow, DateTime FromDate)
        {
            eachRow.ActualTimeIn = new TimeSpan().ToString(@"hh\:mm");
            eachRow.ActualTimeOut = new TimeSpan().ToString(@"hh\:mm");
            if (!eachRow.NoPunch)
            {
                // The match is on the date part on the server, so every punch of that calendar day
                // is returned except deleted ones.
                var logDatas = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode &&
                DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate)
                && x.IsDelete == false).ToList();
                if (logDatas != null && logDatas.Count() > 0)
                {
                    string standard = eachRow.Standard;
                    // Round-the-clock rows take the in-time from today's punches and look for the
                    // out-time in the next morning's punches.
                    if (eachRow.RoundTheClock == true)
                    {
                        // Punches after 12:00 come first, then each group by time, so the earliest
                        // afternoon punch is the in-time. For punches at 08:05 and 20:10 the
                        // in-time is 20:10.
                        List<EGLogData> inTimeDatas = logDatas.OrderByDescending(x => x.DateTime.TimeOfDay > new TimeSpan(12, 0, 0)).ThenBy(x => x.DateTime).ToList();
                        if (inTimeDatas.Count > 0) eachRow.ActualTimeIn = inTimeDatas.First().DateTime.ToString(@"HH\:mm");

                        // This is a second query for the following calendar day. Only its punches
                        // before 12:00 are kept, as the end of a shift that began today.
                        var tomorowDate = FromDate.AddDays(1);
                        var nxtDayLogDatas = db.GLogData.Where(x =>
                            x.EnrollId == eachRow.EmployeeDeviceCode &&
                            DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(tomorowDate)
                            && x.IsDelete == false).ToList();
                        nxtDayLogDatas = nxtDayLogDatas.Where(x => x.DateTime.TimeOfDay < new TimeSpan(12, 0, 0)).ToList();
                        // The out-time is set only for TwoPunch rows and is the earliest kept
                        // punch. For example, next-day punches at 06:02 and 07:30 give an out-time
                        // of 06:02. With no morning punch, the out-time stays "00:00".
                        if (eachRow.TwoPunch && nxtDayLogDatas.Count > 0) eachRow.ActualTimeOut = nxtDayLogDatas.Min(x => x.DateTime).ToString(@"HH\:mm");
                    }
                    else
                    {
                        // The earliest punch is the in-time. When SinglePunch is off and there are
                        // at least two punches, the latest punch is the out-time. For example,
                        // punches at 08:05, 12:30 and 17:10 give 08:05 in and 17:10 out, while a
                        // lone 08:05 leaves the out-time at "00:00".
                        eachRow.ActualTimeIn = logDatas.OrderBy(x => x.DateTime).First().DateTime.ToString(@"HH\:mm");
                        if (eachRow.NoPunch == false && eachRow.SinglePunch == false)
                            if (logDatas.Count > 1) eachRow.ActualTimeOut = logDatas.OrderByDescending(x => x.DateTime).First().DateTime.ToString(@"HH\:mm");
                    }
                }
            }
            // This runs for every row, including NoPunch rows and rows without punches, so leave,
            // holiday and weekend marks are set regardless of punches.
            calculateLeaveHoliday(eachRow, FromDate);
        }

        /// <summary>
        /// Sets at most one of office-out, leave, holiday or weekend, checked in that order, and
        /// the first match skips the rest.
        /// </summary>
        void calculateLeaveHoliday(AttendanceReportDetailViewModel eachRow, DateTime FromDate)
        {
            // Parses WorkDate with the same dd/MM/yyyy pattern and current culture used to write
            // it in Get. The '/' stands for the culture's date separator in both places, so the
            // two must run under the same culture.
            DateTime curdate = DateTime.ParseExact(eachRow.WorkDate, @"dd/MM/yyyy", CultureInfo.CurrentCulture);

            // From is compared by date, but To is compared against midnight of the day. So a To of
            // 09:00 on that day still covers it. With overlapping records, the first one returned
            // is used.
            var officeOut = db.OfficeInOut.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate)
                       && x.To >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
            if (officeOut != null)
            {
                eachRow.OnOfficeOut = "Yes";
                eachRow.LeaveName = "[OO] " + officeOut.Remark;
                // On an office-out day the planned times are reported as actual, replacing any
                // punches found by calculateRemaining.
                eachRow.ActualTimeIn = eachRow.PlannedTimeIn;
                eachRow.ActualTimeOut = eachRow.PlannedTimeOut;
            }
            else
            {
                // Uses the same date-range rule as office-out. Leave keeps the punched actual
                // times and takes its name from the LeaveMaster code.
                var leave = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate)
                    && x.To >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
                if (leave != null)
                {
                    eachRow.OnLeave = "Yes";
                    eachRow.LeaveName = leave.LeaveMaster.Code;
                }
                else
                {
                    // Only a holiday covering the date that the employee is linked to counts. If
                    // there is none, the day is checked for a weekend.
                    var todaysDayHoliday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate)
                        && x.EndDate >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    if (todaysDayHoliday != null)
                    {
                        // Fetches the link row to read the holiday name through its Holiday
                        // navigation; the query above already required such a link to exist.
                        var empHoli = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == todaysDayHoliday.Id).FirstOrDefault();
                        if (empHoli != null)
                        {
                            eachRow.Holiday = "Yes";
                            eachRow.LeaveName = empHoli.Holiday.Name;
                            // Planned times are cleared only when ShiftTypeId equals None, so
                            // roster-based rows keep theirs on a holiday.
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None) { eachRow.PlannedTimeIn = "00:00"; eachRow.PlannedTimeOut = "00:00"; }
                        }
                    }
                    else
                    {
                        // For None rows, the weekend comes from EmployeeWOList, matched by weekday
                        // number with Sunday as 0.
                        if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                        {
                            int wNum = (int)curdate.DayOfWeek;
                            var emplWO = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == wNum).FirstOrDefault();
                            if (emplWO != null)
                            {
                                eachRow.Weekend = "Yes";
                                if (eachRow.ShiftTypeId == (int)ShiftTypes.None) { eachRow.PlannedTimeIn = "00:00"; eachRow.PlannedTimeOut = "00:00"; }
                            }
                        }
                        else
                        {
                            // Roster-based rows count as a weekend when PlannedTimeIn is still
                            // "00:00", meaning no roster entry was found. A shift that actually
                            // starts at 00:00 is marked the same way.
                            if (eachRow.PlannedTimeIn == "00:00") eachRow.Weekend = "Yes";
                        }

                    }
                }
            }

        }
    }
}
