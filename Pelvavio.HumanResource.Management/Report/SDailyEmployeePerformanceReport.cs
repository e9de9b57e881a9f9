/*
 * Builds attendance rows for a single day, taking planned shift times from a per-employee shift
 * list, a dated roster or a weekday roster depending on each employee's ShiftTypeId. It then fills
 * in actual in, out and break times from the device punch log. Both Get overloads group the
 * employees, build one view model per row and pass each one to calculateRemaining.
 * calculateRemaining reads the day's GLogData punches and, when the row counts as absent or has
 * both in and out times, calls calculateLeaveHoliday to mark office-out, leave, holiday or weekly
 * off, in that order of precedence. All queries run through one context that is shared by every
 * call on the object. Times travel as "hh:mm" strings, and "00:00" means unset; later steps test
 * for that exact string.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data.Entity;

namespace Pelvavio.HumanResource.Management.Report
{
    public class SDailyEmployeePerformanceReport
    {
        /// <summary>
        /// Created once per report object and used by every query in both overloads and both
        /// helpers, so entities loaded in one step stay tracked for the rest of the object's life.
        /// </summary>
        private DalvovanDBContext db;
        public SDailyEmployeePerformanceReport()
        {
            this.db = new DalvovanDBContext();
        }

        /// <summary>
        /// Returns rows in three groups: rosterless first, then dated-roster, then weekday-roster.
        /// An employee whose ShiftTypeId matches none of the three values, including null, gets no
        /// row here. The result is always Ok; a query failure surfaces as an exception, not as a
        /// status.
        /// </summary>
        public ServiceResult<List<AttendanceReportDetailViewModel>> Get(DateTime FromDate)
        {
            var list = new List<AttendanceReportDetailViewModel> { };
           
            // Loads the whole Employee table once and splits it in memory, so each group below is
            // filtered without another query.
            var employees = db.Employee.ToList();
            var rosterlessEmployees = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.None).ToList();
            var rosterEmployees = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.Normal).ToList();
            var weeklyRosterEmployees = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.Night).ToList();
            // GroupJoin plus SelectMany with DefaultIfEmpty acts as a left join. An employee with
            // two shift-list entries yields two rows. An employee with none yields one row whose
            // entry is an empty EEmployeeShitList, so j.Shift is null: planned times then come
            // from a new EShift(), PlannedBreakHour is "00:00" and ShiftId is 0.
            var joinRosterless = rosterlessEmployees.
                GroupJoin(db.EmployeeShitList.ToList(), c => c.Id, d => d.EmployeeId,
                (c, joined) => new { c, joined }).SelectMany(c => c.joined.DefaultIfEmpty(new EEmployeeShitList()),
                (c, j) => new AttendanceReportDetailViewModel
                {
                    EmployeeId = c.c.Id,
                    EmployeeDeviceCode = c.c.DeviceCode,
                    EmployeeCode = c.c.Code,
                    EmployeeName = c.c.Name,
                    MobileNo = c.c.Mobile,
                    NoPunch = c.c.NoPunch,
                    SinglePunch = c.c.singelPunch,
                    TwoPunch = c.c.TwoPunch,
                    MultiplePunch = c.c.MultiplePunch,
                    FourPunch = c.c.fourPunch,
                    DepartmentCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Code,
                    DepartmentName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Name,
                    SectionCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Code,
                    SectionName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Name,
                    PlannedTimeIn = (j.Shift ?? new EShift()).StartTime.ToString("hh\\:mm"),
                    PlannedTimeOut = (j.Shift ?? new EShift()).EndTime.ToString("hh\\:mm"),
                    PlannedBreakOut = (j.Shift ?? new EShift()).LunchStartTime.ToString("hh\\:mm"),
                    PlannedBreakHour = j.Shift == null ? "00:00" : j.Shift.LunchDuration.ToString("hh\\:mm"),
                    ShiftId = j.Shift == null ? 0 : j.ShiftId,
                    EnableFixedOvertimeOnHoliday = c.c.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = c.c.FixedOverTimeLength,
                    AllowedLateArrival = c.c.AllowedLateArrival ?? new TimeSpan(),
                    AllowedEarlyDeparture = c.c.AllowedEarlyDeparture ?? new TimeSpan(),
                    MaximumAllowedOverTime = c.c.MaximumAllowedOverTime,
                    AllowOverTime = c.c.AllowOverTime
                }
              ).ToList();
            // Copies each joined row into a fresh model that also carries WorkDate. ShiftTypeId is
            // not copied, so it keeps the model's default, and that default is what the RosterLess
            // checks in calculateLeaveHoliday see.
            foreach (var eachRow in joinRosterless)
            {
                var emp = new AttendanceReportDetailViewModel
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = eachRow.EmployeeId,
                    EmployeeDeviceCode = eachRow.EmployeeDeviceCode,
                    EmployeeCode = eachRow.EmployeeCode,
                    EmployeeName = eachRow.EmployeeName,
                    DepartmentCode = eachRow.DepartmentCode,
                    DepartmentName = eachRow.DepartmentName,
                    SectionCode = eachRow.SectionCode,
                    SectionName = eachRow.SectionName,
                    MobileNo = eachRow.MobileNo,
                    PlannedTimeIn = eachRow.PlannedTimeIn,
                    PlannedTimeOut = eachRow.PlannedTimeOut,
                    ShiftId = eachRow.ShiftId,
                    NoPunch = eachRow.NoPunch,
                    SinglePunch = eachRow.SinglePunch,
                    TwoPunch = eachRow.TwoPunch,
                    MultiplePunch = eachRow.MultiplePunch,
                    FourPunch = eachRow.FourPunch,
                    PlannedBreakOut = eachRow.PlannedBreakOut,
                    PlannedBreakHour = eachRow.PlannedBreakHour,
                    EnableFixedOvertimeOnHoliday = eachRow.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = eachRow.FixedOverTimeLength,
                    AllowedLateArrival = eachRow.AllowedLateArrival,
                    AllowedEarlyDeparture = eachRow.AllowedEarlyDeparture,
                    MaximumAllowedOverTime = eachRow.MaximumAllowedOverTime,
                    AllowOverTime = eachRow.AllowOverTime
                };
                // Must run after the model is complete, because it reads NoPunch, the punch flags,
                // PlannedBreakOut and WorkDate from it.
                calculateRemaining(emp, FromDate);
                list.Add(emp);
            }

            // Each employee costs at least one Roster query here, on top of the queries made
            // inside calculateRemaining.
            foreach (var item in rosterEmployees)
            {
                // TruncateTime compares dates only, so a roster stored at 00:00 still matches a
                // FromDate carrying a time. If several roster rows share the date, FirstOrDefault
                // takes the first one the database returns, because there is no ordering.
                var roster = db.Roster.Where(x => x.EmployeeId == item.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();
                // With no roster for the day, the planned times and break fields are all "00:00"
                // and ShiftId is 0. calculateLeaveHoliday later reads that PlannedTimeIn as a
                // weekly off for any row that is not RosterLess.
                var emp = new AttendanceReportDetailViewModel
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
                    MobileNo = item.Mobile,
                    ShiftTypeId = item.ShiftTypeId ?? (int)ShiftTypes.Normal,
                    PlannedTimeIn = roster == null ? "00:00" : roster.Shift.StartTime.ToString("hh\\:mm"),
                    PlannedTimeOut = roster == null ? "00:00" : roster.Shift.EndTime.ToString("hh\\:mm"),
                    ShiftId = roster == null ? 0 : roster.ShiftId,
                    NoPunch = item.NoPunch,
                    SinglePunch = item.singelPunch,
                    TwoPunch = item.TwoPunch,
                    MultiplePunch = item.MultiplePunch,
                    FourPunch = item.fourPunch,
                    PlannedBreakOut = roster == null ? "00:00" : roster.Shift.LunchStartTime.ToString("hh\\:mm"),
                    PlannedBreakHour = roster == null ? "00:00" : roster.Shift.LunchDuration.ToString("hh\\:mm"),
                    EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = item.FixedOverTimeLength,
                    AllowedLateArrival = item.AllowedLateArrival ?? new TimeSpan(),
                    AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? new TimeSpan(),
                    MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                    AllowOverTime = item.AllowOverTime
                };
                calculateRemaining(emp, FromDate);
                list.Add(emp);
            }

            foreach (var item in weeklyRosterEmployees)
            {
                // DayOfWeek is cast straight to Day, so the Day values must follow DayOfWeek's
                // numbering (Sunday 0 to Saturday 6) for the lookup to hit the right weekday.
                var weekDay = (Day)FromDate.DayOfWeek;
                // Matches on employee and weekday only, not on a date, so the same roster entry
                // applies every week.
                var roster = db.WeeklyRoster.Where(x => x.EmployeeId == item.Id && x.Day == weekDay).FirstOrDefault();
                // A MonthlyWiseReport is added to the same list and passed to calculateRemaining,
                // so it is an AttendanceReportDetailViewModel. MobileNo is not set in this group.
                MonthlyWiseReport emp = new MonthlyWiseReport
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
                    ShiftTypeId = item.ShiftTypeId ?? (int)ShiftTypes.Night,
                    PlannedTimeIn = roster == null ? "00:00" : roster.Shift.StartTime.ToString("hh\\:mm"),
                    PlannedTimeOut = roster == null ? "00:00" : roster.Shift.EndTime.ToString("hh\\:mm"),
                    ShiftId = roster == null ? 0 : roster.ShiftId,
                    NoPunch = item.NoPunch,
                    SinglePunch = item.singelPunch,
                    TwoPunch = item.TwoPunch,
                    MultiplePunch = item.MultiplePunch,
                    FourPunch = item.fourPunch,
                    PlannedBreakOut = roster == null ? "00:00" : roster.Shift.LunchStartTime.ToString("hh\\:mm"),
                    PlannedBreakHour = roster == null ? "00:00" : roster.Shift.LunchDuration.ToString("hh\\:mm"),
                };
                // Sets the same overtime and tolerance settings as the other groups; null late and
                // early allowances become zero TimeSpans.
                emp.EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday;
                emp.FixedOverTimeLength = item.FixedOverTimeLength;
                emp.AllowedLateArrival = item.AllowedLateArrival ?? new TimeSpan();
                emp.AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? new TimeSpan();
                emp.MaximumAllowedOverTime = item.MaximumAllowedOverTime;
                emp.AllowOverTime = item.AllowOverTime;
                calculateRemaining(emp, FromDate);
                list.Add(emp);
            }

            // The list may be empty if there are no employees; that still comes back as Ok.
            return new ServiceResult<List<AttendanceReportDetailViewModel>> { Data = list, Status = ResultStatus.Ok };
        }

        /// <summary>
        /// Unlike the first overload, every employee whose ShiftTypeId is not None goes through the
        /// dated Roster, including Night and null types. Department, section and break fields are
        /// never set here, so PlannedBreakOut stays null and calculateRemaining treats it as
        /// "00:00".
        /// </summary>
        public ServiceResult<List<AttendanceReportDetailViewModel>> Get(DateTime FromDate, List<EShift> list)
        {
            var rlist = new List<AttendanceReportDetailViewModel> { };
            
            var employees = db.Employee.ToList();
            var rosterlessEmployees = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.None).ToList();
            // A null ShiftTypeId compares as not equal to None, so such employees are included and
            // then get ShiftTypeId Normal through the ?? on the model.
            var rosterEmployees = employees.Where(x => x.ShiftTypeId != (int)ShiftTypes.None);
            // Same left join as the first overload, so one employee can again produce several
            // rows. Here ShiftId is taken from the entry without a null-Shift check.
            var joinRosterless = rosterlessEmployees
                .GroupJoin(db.EmployeeShitList.ToList(), c => c.Id, d => d.EmployeeId,
                (c, joined) => new { c, joined }).SelectMany(c => c.joined.DefaultIfEmpty(new EEmployeeShitList()),
                (c, j) => new AttendanceReportDetailViewModel
                {
                    EmployeeId = c.c.Id,
                    EmployeeDeviceCode = c.c.DeviceCode,
                    EmployeeCode = c.c.Code,
                    EmployeeName = c.c.Name,
                    DepartmentCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Code,
                    DepartmentName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Name,
                    SectionCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Code,
                    SectionName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Name,
                    MobileNo = c.c.Mobile,
                    NoPunch = c.c.NoPunch,
                    SinglePunch = c.c.singelPunch,
                    TwoPunch = c.c.TwoPunch,
                    MultiplePunch = c.c.MultiplePunch,
                    FourPunch = c.c.fourPunch,
                    PlannedTimeIn = (j.Shift ?? new EShift()).StartTime.ToString("hh\\:mm"),
                    PlannedTimeOut = (j.Shift ?? new EShift()).EndTime.ToString("hh\\:mm"),
                    ShiftId = j.ShiftId,
                    EnableFixedOvertimeOnHoliday = c.c.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = c.c.FixedOverTimeLength,
                    AllowedLateArrival = c.c.AllowedLateArrival ?? new TimeSpan(),
                    AllowedEarlyDeparture = c.c.AllowedEarlyDeparture ?? new TimeSpan(),
                    MaximumAllowedOverTime = c.c.MaximumAllowedOverTime,
                    AllowOverTime = c.c.AllowOverTime
                }
              ).ToList();
            foreach (var eachRow in joinRosterless)
            {
                // Copies the joined values and adds WorkDate. As in the first overload,
                // ShiftTypeId is left at the model's default.
                var shiftEmp = new AttendanceReportDetailViewModel
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = eachRow.EmployeeId,
                    EmployeeDeviceCode = eachRow.EmployeeDeviceCode,
                    EmployeeCode = eachRow.EmployeeCode,
                    EmployeeName = eachRow.EmployeeName,
                    MobileNo = eachRow.MobileNo,
                    PlannedTimeIn = eachRow.PlannedTimeIn,
                    PlannedTimeOut = eachRow.PlannedTimeOut,
                    ShiftId = eachRow.ShiftId,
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
                calculateRemaining(shiftEmp, FromDate);
                rlist.Add(shiftEmp);
            }
            // Without ToList, this filter runs over the in-memory employees when the loop
            // enumerates it.
            foreach (var item in rosterEmployees)
            {
                // Same date-only roster lookup as the first overload: one query per employee,
                // first match wins, and "00:00" planned times mean no roster entry was found.
                var roster = db.Roster.Where(x => x.EmployeeId == item.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();
                var emp = new AttendanceReportDetailViewModel
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = item.Id,
                    EmployeeCode = item.Code,
                    EmployeeName = item.Name,
                    EmployeeDeviceCode = item.DeviceCode,
                    MobileNo = item.Mobile,
                    ShiftTypeId = item.ShiftTypeId ?? (int)ShiftTypes.Normal,
                    PlannedTimeIn = roster == null ? "00:00" : roster.Shift.StartTime.ToString("hh\\:mm"),
                    PlannedTimeOut = roster == null ? "00:00" : roster.Shift.EndTime.ToString("hh\\:mm"),
                    ShiftId = roster == null ? 0 : roster.ShiftId,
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
                    AllowOverTime = item.AllowOverTime
                };
                calculateRemaining(emp, FromDate);
                rlist.Add(emp);
            }
            // The result holds rosterless rows first, then all the others, always with status Ok.
            return new ServiceResult<List<AttendanceReportDetailViewModel>> { Data = rlist, Status = ResultStatus.Ok };
        }

        /// <summary>
        /// Fills actual in, out and break times on the given row from GLogData, then may stamp
        /// office-out, leave, holiday or weekend flags. It changes the row in place and returns
        /// nothing. FromDate is expected to be the report day at midnight, because break detection
        /// adds the planned break time to it.
        /// </summary>
        private void calculateRemaining(AttendanceReportDetailViewModel eachRow, DateTime FromDate)
        {
            // Seeds all four actual times with "00:00" so that any time not found stays in the
            // unset form tested later.
            eachRow.ActualTimeIn = new TimeSpan().ToString("hh\\:mm");
            eachRow.ActualTimeOut = new TimeSpan().ToString("hh\\:mm");
            eachRow.BreakOut = new TimeSpan().ToString("hh\\:mm");
            eachRow.BreakIn = new TimeSpan().ToString("hh\\:mm");
            if (!eachRow.NoPunch)
            {
                // Matches punches by the employee's device code against EnrollId, on the same
                // calendar day, skipping deleted entries. ToList never returns null, so the count
                // check below decides whether any work happens.
                var punches = db.GLogData
                               .Where(x => x.EnrollId == eachRow.EmployeeDeviceCode
                               && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();

                // PlannedBreakOut is an "hh:mm" time, "00:00" when unset. It becomes the offset from
                // midnight where the search for break punches starts.
                TimeSpan plannedBreakOut = TimeSpan.Parse(eachRow.PlannedBreakOut ?? "00:00");
                if (punches != null && punches.Count() > 0)
                {
                    string standard = eachRow.Standard;
                    if (eachRow.RoundTheClock)
                    {
                        // Afternoon punches sort first, each group by time. With punches at 08:00
                        // and 21:30, the 21:30 punch becomes time-in for a shift that runs past
                        // midnight.
                        var InList = punches.OrderByDescending(x => x.DateTime.TimeOfDay > new TimeSpan(12, 0, 0)).ThenBy(x => x.DateTime).ToList();

                        if (InList.Count > 0)
                            eachRow.ActualTimeIn = InList.First().DateTime.ToString("HH\\:mm");
                        // For round-the-clock shifts, time-out is looked up in the next day's log,
                        // and only before noon. For example, next-day punches at 06:05 and 13:00
                        // give a time-out of 06:05, because 13:00 is dropped.
                        var tomorowDate = FromDate.AddDays(1);
                        var outlist = db.GLogData
                                  .Where(x => x.EnrollId == eachRow.EmployeeDeviceCode
                                  && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(tomorowDate) && x.IsDelete == false).ToList();
                        outlist = outlist.Where(x => x.DateTime.TimeOfDay < new TimeSpan(12, 0, 0)).ToList();
                        // Time-out is only set when the employee is flagged TwoPunch; otherwise it
                        // stays "00:00" even when morning punches exist.
                        if (eachRow.TwoPunch && outlist.Count > 0)
                            eachRow.ActualTimeOut = outlist.Min(x => x.DateTime).ToString("HH\\:mm");
                    }
                    else
                    {
                        // Earliest punch is time-in and latest is time-out. Punches at 08:55,
                        // 12:30 and 17:40 give 08:55 to 17:40. A single punch, or the SinglePunch
                        // flag, leaves time-out at "00:00".
                        eachRow.ActualTimeIn = punches.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        if (!eachRow.NoPunch && !eachRow.SinglePunch && punches.Count() > 1)
                            eachRow.ActualTimeOut = punches.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                    }
                }

                // Break detection uses only the report day's punches, even for round-the-clock
                // rows, and runs even when no punches were found, in which case both break times
                // stay "00:00".
                if (eachRow.FourPunch)
                {
                    // Moves the local FromDate to the planned break start. For example, 13:00
                    // turns midnight into 13:00 that day. calculateLeaveHoliday does not depend on
                    // this change, because it rebuilds the date from WorkDate.
                    FromDate = FromDate.AddTicks(plannedBreakOut.Ticks);
                    punches = punches.Where(x => x.DateTime >= FromDate).ToList();
                    // "00:00" here means no planned break, so every punch of the day remains and
                    // the first one is treated as time-in. With punches at 08:55, 12:30, 13:10 and
                    // 17:30, BreakOut is 12:30 and BreakIn is 13:10.
                    if (FromDate.ToString("HH\\:mm") == "00:00")
                    {
                        if (punches.Count() > 1)
                            eachRow.BreakOut = punches.OrderBy(x => x.DateTime).Skip(1).Take(1).First().DateTime.ToString("HH\\:mm");

                        if (punches.Count() > 2)
                            eachRow.BreakIn = punches.OrderBy(x => x.DateTime).Skip(2).Take(1).First().DateTime.ToString("HH\\:mm");
                    }
                    else
                    {
                        // With a planned break at 13:00 and punches at 08:55, 13:05, 13:50 and
                        // 17:30, only 13:05, 13:50 and 17:30 remain, so BreakOut is 13:05 and
                        // BreakIn is 13:50.
                        if (punches.Count() > 0)
                            eachRow.BreakOut = punches.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");


                        if (punches.Count() > 1)
                            eachRow.BreakIn = punches.OrderBy(x => x.DateTime).Skip(1).Take(1).First().DateTime.ToString("HH\\:mm");
                    }
                }
            }

            //Now lets look for the OfficeInOut, Leave and holiday
            //Leave must be higher in the hierarchy
            if (eachRow.Absent == "Yes")
            {
                calculateLeaveHoliday(eachRow, FromDate);
            }
            else
            {
                // A row that is not absent is only checked for office-out, leave, holiday or
                // weekend when both in and out were found. A row with one or no punch gets none of
                // those flags, and so does a punch at exactly 00:00, since it looks unset.
                if (eachRow.ActualTimeIn != "00:00" && eachRow.ActualTimeOut != "00:00")
                    calculateLeaveHoliday(eachRow, FromDate);
            }
        }

        /// <summary>
        /// Sets at most one of OnOfficeOut, OnLeave, Holiday or Weekend, checked in that order, and
        /// stops at the first record that covers the day. The date comes from WorkDate, not from
        /// the FromDate argument. ParseExact uses the current culture, the same culture WorkDate
        /// was formatted with, so the date separator round-trips.
        /// </summary>
        private void calculateLeaveHoliday(AttendanceReportDetailViewModel eachRow, DateTime FromDate)
        {
            var curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);
            // Date-only comparison that includes both ends of the range, so a record from the 3rd
            // to the 5th covers all three days. Only the first matching record is used.
            var office = db.OfficeInOut.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) && DbFunctions.TruncateTime(x.To) >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
            if (office != null)
            {
                eachRow.OnOfficeOut = "Yes";
                eachRow.LeaveName = "[OO] " + office.Remark;
                // An office-out day is shown as worked to plan by copying the planned times over
                // whatever punches were found.
                eachRow.ActualTimeIn = eachRow.PlannedTimeIn;
                eachRow.ActualTimeOut = eachRow.PlannedTimeOut;
            }
            else
            {
                // Reached only when there is no office-out record, which is how office-out
                // outranks leave. The leave name is read through the LeaveMaster navigation.
                var leave = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) && DbFunctions.TruncateTime(x.To) >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
                if (leave != null)
                {
                    eachRow.OnLeave = "Yes";
                    eachRow.LeaveName = leave.LeaveMaster.Name;
                }
                else
                {
                    // Only a holiday covering the date that the employee is linked to counts. An
                    // employee linked to none gets the weekly-off check.
                    var holidays = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) && DbFunctions.TruncateTime(x.EndDate) >=
                    DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    if (holidays != null)
                    {
                        // Loads the link row again to reach the holiday's name. The Any filter
                        // above already required such a row, so it is expected to exist.
                        var holidayEmployee = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holidays.Id).FirstOrDefault();
                        if (holidayEmployee != null)
                        {
                            eachRow.Holiday = "Yes";
                            eachRow.LeaveName = holidayEmployee.Holiday.Name;
                            // ShiftTypeId is compared with RosterTypes.RosterLess, not with
                            // ShiftTypes.None. Only rows whose value matches lose their planned
                            // times on a holiday.
                            if (eachRow.ShiftTypeId == (int)RosterTypes.RosterLess)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";
                            }
                        }
                    }
                    else
                    {
                        // Employees not linked to a holiday for the day come here. For rosterless
                        // rows, weekly off comes from a per-employee list of off days.
                        if (eachRow.ShiftTypeId == (int)RosterTypes.RosterLess)
                        {
                            // Uses DayOfWeek's numbering, Sunday 0 to Saturday 6, so OffDayId must
                            // be stored in that scheme.
                            var day = (int)curdate.DayOfWeek;
                            var weeklyOff = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == day).FirstOrDefault();
                            if (weeklyOff != null)
                            {
                                eachRow.Weekend = "Yes";
                                if (eachRow.ShiftTypeId == (int)RosterTypes.RosterLess)
                                {
                                    eachRow.PlannedTimeIn = "00:00";
                                    eachRow.PlannedTimeOut = "00:00";
                                }
                            }
                        }
                        else
                        {
                            // For rostered rows, a PlannedTimeIn of "00:00" means no roster entry
                            // was found for the day, and that is read as a weekly off. A shift
                            // that really starts at midnight would be read the same way.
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
