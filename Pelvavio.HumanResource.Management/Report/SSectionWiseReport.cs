/*
 * Builds a day-by-day attendance report over an inclusive date range for employees whose shift
 * type is None, Normal or Night. Get loads all employees and reads each one's planned shift start
 * and end from a source chosen by shift type: the employee shift list, the dated roster or the
 * weekly roster. It then creates rows per employee per date, with more than one row for an
 * employee who has several shift list entries. Each row goes through calculateRemaining, which
 * fills actual in and out times from the device punch logs and, for absent rows, marks leave,
 * holiday or weekend. Both methods use the single database context created in the constructor, and
 * every lookup is a synchronous query issued row by row.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Pelvavio.HumanResource.Management.Report
{
    public class SSectionWiseReport
    {
        /// <summary>
        /// The one context created per instance and shared by Get and calculateRemaining.
        /// </summary>
        DalvovanDBContext db;
        public SSectionWiseReport()
        {
            db = new DalvovanDBContext();
        }
        /// <summary>
        /// Rows come ordered by date, and within a date as dynamic, then time-based, then day-based
        /// employees. The status is always Successfull: nothing here is caught, so a query error
        /// surfaces as an exception. If FromDate is after ToDate the list is empty.
        /// </summary>
        public ServiceResult<List<SectionWiseReport>> Get(DateTime FromDate, DateTime ToDate)
        {
            List<SectionWiseReport> Report = new List<SectionWiseReport>();
            // Every employee is loaded into memory and the three filters below run there. An
            // employee whose ShiftTypeId is null, or any value other than the three, lands in no
            // group and gets no rows.
            var employees = db.Employee.ToList();
            var DynamicEmployees = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.None).ToList();
            var TimeBasedEmployees = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.Normal).ToList();
            var DayBasedEmployees = employees.Where(x => x.ShiftTypeId == (int)ShiftTypes.Night).ToList();
            // Left outer join on employee id. An employee with several shift list entries yields
            // one template row per entry. One with no entries gets a new EEmployeeShitList so it
            // still appears, and the Shift null check gives 00:00 when no shift is attached.
            // Templates are built once and copied for every date, so these planned times do not
            // vary by day.
            var DynamicShifts = DynamicEmployees.GroupJoin(db.EmployeeShitList.ToList(), c => c.Id
                    , d => d.EmployeeId, (c, joined) => new { c, joined })
                .SelectMany(c => c.joined.DefaultIfEmpty(new EEmployeeShitList()), (c, j) => new SectionWiseReport
                {
                    EmployeeId = c.c.Id,
                    EmployeeDeviceCode=c.c.DeviceCode,
                    EmployeeCode = c.c.Code,
                    EmployeeName = c.c.Name,
                    NoPunch=c.c.NoPunch,
                    SinglePunch=c.c.singelPunch,
                    TwoPunch=c.c.TwoPunch,
                    MultiplePunch=c.c.MultiplePunch,
                    FourPunch=c.c.fourPunch,
                    EnableFixedOvertimeOnHoliday=c.c.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = c.c.FixedOverTimeLength,
                    AllowedLateArrival=c.c.AllowedLateArrival??new TimeSpan(0),
                    AllowedEarlyDeparture=c.c.AllowedEarlyDeparture ?? new TimeSpan(0),
                    MaximumAllowedOverTime=c.c.MaximumAllowedOverTime,
                    AllowOverTime=c.c.AllowOverTime,
                    DepartmentCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Code,
                    DepartmentName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Name,
                    SectionCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Code,
                    SectionName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Name,
                    PlannedTimeIn = j.Shift == null ? "00:00" : j.Shift.StartTime.ToString("hh\\:mm"),
                    PlannedTimeOut = j.Shift == null ? "00:00" : j.Shift.EndTime.ToString("hh\\:mm"),
                 
                }).ToList();
            // Inclusive loop that advances the FromDate parameter itself. The comparison includes
            // the time of day: from day 1 at 10:00 to day 3 at 09:00 covers only days 1 and 2,
            // because day 3 at 10:00 is past ToDate.
            for (; FromDate <= ToDate; FromDate = FromDate.AddDays(1))
            {
                foreach (var eachRow in DynamicShifts)
                {


                    // Copies the template into a fresh row because calculateRemaining writes into
                    // the row it gets, including planned times on holidays. Reusing the template
                    // would carry one day's results into the next.
                    var row = new SectionWiseReport
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = eachRow.EmployeeId,
                        EmployeeDeviceCode=eachRow.EmployeeDeviceCode,
                        EmployeeCode = eachRow.EmployeeCode,
                        EmployeeName = eachRow.EmployeeName,
                        DepartmentCode = eachRow.DepartmentCode,
                        DepartmentName = eachRow.DepartmentName,
                        SectionCode = eachRow.SectionCode,
                        SectionName = eachRow.SectionName,
                        PlannedTimeIn = eachRow.PlannedTimeIn,
                        PlannedTimeOut = eachRow.PlannedTimeOut,
                        NoPunch=eachRow.NoPunch,
                        SinglePunch=eachRow.SinglePunch,
                        TwoPunch=eachRow.TwoPunch,
                        MultiplePunch=eachRow.MultiplePunch,
                        FourPunch=eachRow.FourPunch,
                        EnableFixedOvertimeOnHoliday=eachRow.EnableFixedOvertimeOnHoliday,
                        FixedOverTimeLength = eachRow.FixedOverTimeLength,
                        AllowedLateArrival=eachRow.AllowedLateArrival,
                        AllowedEarlyDeparture=eachRow.AllowedEarlyDeparture,
                        MaximumAllowedOverTime=eachRow.MaximumAllowedOverTime,
                        AllowOverTime=eachRow.AllowOverTime
                    };
                    calculateRemaining(row, FromDate);
                    Report.Add(row);
                }


                foreach (var item in TimeBasedEmployees)
                {

                    // Dated roster entry whose date part equals the current day, with one query
                    // per employee per day. With no entry, both planned times stay 00:00.
                    var planned = db.Roster.Where(x => x.EmployeeId == item.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();
                    var row = new SectionWiseReport
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = item.Id,
                        EmployeeCode = item.Code,
                        EmployeeName = item.Name,
                        EmployeeDeviceCode=item.DeviceCode,
                        DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                        DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                        SectionCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Code,
                        SectionName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Name,
                        ShiftTypeId=item.ShiftTypeId??(int)ShiftTypes.Normal,
                        PlannedTimeIn = planned == null ? "00:00" : planned.Shift.StartTime.ToString("hh\\:mm"),
                        PlannedTimeOut = planned == null ? "00:00" : planned.Shift.EndTime.ToString("hh\\:mm"),
                        NoPunch=item.NoPunch,
                        SinglePunch=item.singelPunch,
                        TwoPunch=item.TwoPunch,
                        MultiplePunch=item.MultiplePunch,
                        FourPunch=item.fourPunch,
                        EnableFixedOvertimeOnHoliday=item.EnableFixedOvertimeOnHoliday,
                        FixedOverTimeLength = item.FixedOverTimeLength,
                        AllowedLateArrival=item.AllowedLateArrival??new TimeSpan(0),
                        AllowedEarlyDeparture=item.AllowedEarlyDeparture ?? new TimeSpan(0),
                        MaximumAllowedOverTime=item.MaximumAllowedOverTime,
                        AllowOverTime=item.AllowOverTime
                    };
                    calculateRemaining(row, FromDate);
                   
                    Report.Add(row);
                }
               
                foreach (var item in DayBasedEmployees)
                {
                    // Casts by numeric value, so Day must number its members as DayOfWeek does,
                    // from Sunday = 0 to Saturday = 6.
                    var day = (Day)FromDate.DayOfWeek;
                    // The weekly roster is keyed by weekday, so the same shift repeats every week
                    // for the employee.
                    var planned = db.WeeklyRoster.Where(x => x.EmployeeId == item.Id && x.Day == day).FirstOrDefault();
                    // Same fields as the time-based row, plus PlannedBreakOut from the shift's
                    // lunch start, which only day-based rows receive.
                    var row = new SectionWiseReport
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = item.Id,
                        EmployeeCode = item.Code,
                        EmployeeName = item.Name,
                        EmployeeDeviceCode=item.DeviceCode,
                        DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                        DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                        SectionCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Code,
                        SectionName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Name,
                        ShiftTypeId=item.ShiftTypeId??(int)ShiftTypes.Night,
                        PlannedTimeIn = planned == null ? "00:00" : planned.Shift.StartTime.ToString("hh\\:mm"),
                        PlannedTimeOut = planned == null ? "00:00" : planned.Shift.EndTime.ToString("hh\\:mm"),
                        NoPunch=item.NoPunch,
                        SinglePunch=item.singelPunch,
                        TwoPunch=item.TwoPunch,
                        MultiplePunch=item.MultiplePunch,
                        FourPunch=item.fourPunch,
                        PlannedBreakOut=planned == null ? "00:00" :planned.Shift.LunchStartTime.ToString("hh\\:mm"),
                        EnableFixedOvertimeOnHoliday=item.EnableFixedOvertimeOnHoliday,
                        FixedOverTimeLength = item.FixedOverTimeLength,
                        AllowedLateArrival=item.AllowedLateArrival??new TimeSpan(0),
                        AllowedEarlyDeparture=item.AllowedEarlyDeparture ?? new TimeSpan(0),
                        MaximumAllowedOverTime=item.MaximumAllowedOverTime,
                        AllowOverTime=item.AllowOverTime
                    };
                    calculateRemaining(row, FromDate);

                    Report.Add(row);
                }
            }
            return new ServiceResult<List<SectionWiseReport>>
            {
                Data = Report,
                Status = ResultStatus.Successfull
            };
        }

        /// <summary>
        /// Fills actual times and day status in place on the row for the date FromDate. Absent is
        /// read only after the actual times are set, and the weekend check reads the PlannedTimeIn
        /// that Get already wrote.
        /// </summary>
        private void calculateRemaining(SectionWiseReport eachRow, DateTime FromDate)
        {
            // Both default to 00:00, so a row with no punches, or with NoPunch set, still shows a
            // time.
            eachRow.ActualTimeIn = new TimeSpan(0).ToString("hh\\:mm");
            eachRow.ActualTimeOut = new TimeSpan(0).ToString("hh\\:mm");
            if (!eachRow.NoPunch)
            {
                // Non-deleted punches whose EnrollId matches the row's device code and whose date
                // part equals the day.
                var logs = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode &&
            DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate)
            && x.IsDelete == false).ToList();

                if (logs != null && logs.Count() > 0)
                {
                    string standard = eachRow.Standard;
                    if (eachRow.RoundTheClock)
                    {
                        // For a shift crossing midnight, OrderByDescending on the bool puts
                        // punches after noon first, and ThenBy sorts each group by time. Arrival
                        // is therefore the earliest afternoon punch, or the earliest punch of the
                        // day if none is after noon. For example, 07:55 and 20:02 give 20:02.
                        var arvLogs = logs.OrderByDescending(x => x.DateTime.TimeOfDay > new TimeSpan(12, 0, 0)).ThenBy(x => x.DateTime).ToList();
                        if (arvLogs.Count > 0) eachRow.ActualTimeIn = arvLogs.First().DateTime.ToString("HH\\:mm");
                        var tomorowDate = FromDate.AddDays(1);
                        // Departure is looked for among the next calendar day's punches, keeping
                        // only those before noon.
                        var nextDayLogs = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode &&
                        DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(tomorowDate) && x.IsDelete == false).ToList();
                        nextDayLogs = nextDayLogs.Where(x => x.DateTime.TimeOfDay < new TimeSpan(12, 0, 0)).ToList();
                        // Only TwoPunch rows get a departure, the earliest qualifying punch: 06:10
                        // and 08:00 give 06:10.
                        if (eachRow.TwoPunch&& nextDayLogs.Count > 0) eachRow.ActualTimeOut = nextDayLogs.Min(x => x.DateTime).ToString("HH\\:mm");
                    }
                    else
                    {
                        // For a day shift, the earliest punch is arrival and the latest is
                        // departure. Departure is set only when SinglePunch is off and there are
                        // at least two punches. For example, 08:58, 13:00 and 18:05 give 08:58 and
                        // 18:05, while a lone 08:58 leaves departure at 00:00.
                        eachRow.ActualTimeIn = logs.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        if (eachRow.NoPunch == false && !eachRow.SinglePunch)
                            if (logs.Count > 1) eachRow.ActualTimeOut = logs.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                    }
                }
            }
            // Leave takes precedence. Holiday is checked only without leave, and weekly off only
            // when no holiday of the employee covers the date.
            if (eachRow.Absent == "Yes")
            {
                DateTime curdate = FromDate;
                // Any leave application whose From to To range, compared by date part, includes
                // the day counts. The first match supplies LeaveName from its leave master's code.
                var leave = db.LeaveApplication.Where(x =>
                x.EmployeeId == eachRow.EmployeeId
                && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate)
                && DbFunctions.TruncateTime(x.To) >= DbFunctions.TruncateTime(curdate)
                ).FirstOrDefault();
                if (leave != null)
                {
                    eachRow.OnLeave = "Yes";
                    eachRow.LeaveName = leave.LeaveMaster.Code;
                }
                else
                {
                    // Only a holiday covering the date that the employee is linked to counts. If
                    // there is none, the row is checked for a weekend.
                    var curHoliday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) && DbFunctions.TruncateTime(x.EndDate) >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    if (curHoliday != null)
                    {
                        // Reads the employee link row again to reach the holiday's name through
                        // empHoliday.Holiday.
                        var empHoliday = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == curHoliday.Id).FirstOrDefault();
                        if (empHoliday != null)
                        {
                            eachRow.Holiday = "Yes";
                            eachRow.LeaveName = empHoliday.Holiday.Name;
                            // On a holiday, dynamic-shift rows have their planned times cleared,
                            // while rostered rows keep theirs.
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";
                            }

                        }
                    }
                    else
                    {
                        // Dynamic-shift employees have their weekly off days listed explicitly in
                        // EmployeeWOList.
                        if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                        {
                            // Matched against OffDayId by DayOfWeek's number, with Sunday = 0.
                            var day = (int)curdate.DayOfWeek;
                            var empWo = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == day).FirstOrDefault();
                            if (empWo != null)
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
                            // For rostered employees, a missing roster or weekly roster entry left
                            // PlannedTimeIn at 00:00, which is read as a weekend. A shift that
                            // truly starts at midnight formats the same way and is marked too.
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
