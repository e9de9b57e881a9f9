/*
 * Builds a one-day attendance report with a row for each employee whose shift type is unset, None,
 * Normal or Night. Each group takes its planned times from a different source: the employee shift
 * list, the dated roster, or the weekday roster. Get splits the employees, fills the rows and
 * passes each one to calculateRemaining. That method reads the device punch log for the date and,
 * for rows marked absent, looks up leave, linked holidays and weekly offs. Both methods share the
 * one database context created with the report object.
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
    /// <summary>
    /// Each instance opens its own context in the constructor, so a report object should serve one
    /// call to Get and the helper queries that call makes.
    /// </summary>
    public class SDailyEarlyOutReport
    {
        DalvovanDBContext db;
        public SDailyEarlyOutReport()
        {
            db = new DalvovanDBContext();
        }
        /// <summary>
        /// Returns Success with rows in group order: shift-list employees first, then daily roster,
        /// then weekly roster. The time part of FromDate is ignored by the date lookups, which
        /// truncate both sides.
        /// </summary>
        public ServiceResult<List<AttendanceReportDetailViewModel>> Get(DateTime FromDate)
        {
            List<AttendanceReportDetailViewModel> DataList = new List<AttendanceReportDetailViewModel>();

            // Loads the whole employee table into memory. The three filters below split it by
            // ShiftTypeId, and an employee with any other value falls in no list and gets no row.
            List<EEmployee> emplist = db.Employee.ToList();
            List<EEmployee> ShiftEmp = emplist.Where(x => x.ShiftTypeId == null || x.ShiftTypeId == (int)ShiftTypes.None).ToList();
            List<EEmployee> RosterEmp = emplist.Where(x => x.ShiftTypeId == (int)ShiftTypes.Normal).ToList();
            List<EEmployee> WeeklyRosterEmp = emplist.Where(x => x.ShiftTypeId == (int)ShiftTypes.Night).ToList();


            // Left join against the fully loaded shift list. An employee with no entry gets a
            // blank EEmployeeShitList, whose null Shift gives "00:00" planned times, and an
            // employee with several entries yields one record per entry. Missing late and early
            // tolerances become zero.
            var ShiftEmpRecord = (from c in ShiftEmp
                                  join d in db.EmployeeShitList.ToList() on c.Id equals d.EmployeeId into joined
                                  from j in joined.DefaultIfEmpty(new EEmployeeShitList())
                                  select new AttendanceReportDetailViewModel()
                                  {
                                      EmployeeId = c.Id,
                                      EmployeeDeviceCode = c.DeviceCode,
                                      EmployeeCode = c.Code,
                                      EmployeeName = c.Name,
                                      NoPunch=c.NoPunch,
                                      SinglePunch=c.singelPunch,
                                      TwoPunch=c.TwoPunch,
                                      MultiplePunch=c.MultiplePunch,
                                      FourPunch=c.fourPunch,
                                      EnableFixedOvertimeOnHoliday = c.EnableFixedOvertimeOnHoliday,
                                      FixedOverTimeLength = c.FixedOverTimeLength,
                                      AllowedLateArrival = c.AllowedLateArrival ?? new TimeSpan(0),
                                      AllowedEarlyDeparture = c.AllowedEarlyDeparture ?? new TimeSpan(0),
                                      MaximumAllowedOverTime = c.MaximumAllowedOverTime,
                                      AllowOverTime = c.AllowOverTime,
                                      PlannedTimeIn = j.Shift == null ? "00:00" : j.Shift.StartTime.ToString("hh\\:mm"),
                                      PlannedTimeOut = j.Shift == null ? "00:00" : j.Shift.EndTime.ToString("hh\\:mm")
                                  }).ToList();




            foreach (var item in ShiftEmpRecord)
            {

                // Copies the joined record into a new row stamped with the report date in
                // dd/MM/yyyy form, for example 05/03/2024 style day-first output regardless of
                // culture order.
                var shiftListRow = new AttendanceReportDetailViewModel
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = item.EmployeeId,
                    EmployeeDeviceCode=item.EmployeeDeviceCode,
                    EmployeeCode = item.EmployeeCode,
                    EmployeeName = item.EmployeeName,
                    PlannedTimeIn = item.PlannedTimeIn,
                    PlannedTimeOut = item.PlannedTimeOut,
                    NoPunch=item.NoPunch,
                    SinglePunch=item.SinglePunch,
                    TwoPunch=item.TwoPunch,
                    MultiplePunch=item.MultiplePunch,
                    FourPunch=item.FourPunch,
                    EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = item.FixedOverTimeLength,
                    AllowedLateArrival = item.AllowedLateArrival,
                    AllowedEarlyDeparture = item.AllowedEarlyDeparture,
                    MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                    AllowOverTime = item.AllowOverTime,
                };

                // Runs after the row is built because calculateRemaining reads the punch flags,
                // device code and planned times set above.
                calculateRemaining(shiftListRow, FromDate);
                DataList.Add(shiftListRow);

            }

            foreach (var item in RosterEmp)
            {
                // One query per employee, and the first match wins if several exist. Both dates
                // are truncated, so a roster entry at any time of day on FromDate matches.
                var roster = db.Roster.Where(x => x.EmployeeId == item.Id && DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate)).FirstOrDefault();
                AttendanceReportDetailViewModel rosterRecord = new AttendanceReportDetailViewModel()
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = item.Id,
                    EmployeeCode = item.Code,
                    EmployeeName = item.Name,
                    EmployeeDeviceCode = item.DeviceCode,
                    ShiftTypeId = (int)(item.ShiftTypeId == null ? (int)ShiftTypes.Normal : item.ShiftTypeId),
                    PlannedTimeIn = roster == null ? "00:00" : roster.Shift.StartTime.ToString("hh\\:mm"),
                    PlannedTimeOut = roster == null ? "00:00" : roster.Shift.EndTime.ToString("hh\\:mm"),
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
                    AllowOverTime = item.AllowOverTime,
                };

                // Same completion step as for shift-list rows, using the roster's planned times.
                calculateRemaining(rosterRecord, FromDate);
                DataList.Add(rosterRecord);
            }

            foreach (var item in WeeklyRosterEmp)
            {
                // Casts the .NET DayOfWeek number (Sunday 0 to Saturday 6) straight into Day, so
                // the weekly roster's Day values must follow that numbering.
                var weekday = (Day)FromDate.DayOfWeek;

                // No date is involved, only the weekday, so the same weekly entry applies every
                // week.
                var weeklyRoster = db.WeeklyRoster.Where(x => x.EmployeeId == item.Id && x.Day == weekday).FirstOrDefault();
                // MonthlyWiseReport is added to the same list, so it derives from
                // AttendanceReportDetailViewModel. It also carries the department, which is empty
                // when GradeGroup is null, and a planned break-out taken from the shift's lunch
                // start.
                MonthlyWiseReport record = new MonthlyWiseReport()
                {
                    WorkDate = FromDate.ToString("dd/MM/yyyy"),
                    EmployeeId = item.Id,
                    EmployeeCode = item.Code,
                    EmployeeName = item.Name,
                    EmployeeDeviceCode = item.DeviceCode,
                    DepartmentCode = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Code,
                    DepartmentName = item.GradeGroup == null ? "" : item.GradeGroup.Section.Department.Name,
                    ShiftTypeId = (int)(item.ShiftTypeId == null ? (int)ShiftTypes.Night : item.ShiftTypeId),
                    PlannedTimeIn = weeklyRoster == null ? "00:00" : weeklyRoster.Shift.StartTime.ToString("hh\\:mm"),
                    PlannedTimeOut = weeklyRoster == null ? "00:00" : weeklyRoster.Shift.EndTime.ToString("hh\\:mm"),
                    NoPunch = item.NoPunch,
                    SinglePunch = item.singelPunch,
                    TwoPunch = item.TwoPunch,
                    MultiplePunch = item.MultiplePunch,
                    FourPunch = item.fourPunch,
                    PlannedBreakOut = weeklyRoster == null ? "00:00" : weeklyRoster.Shift.LunchStartTime.ToString("hh\\:mm"),
                    EnableFixedOvertimeOnHoliday = item.EnableFixedOvertimeOnHoliday,
                    FixedOverTimeLength = item.FixedOverTimeLength,
                    AllowedLateArrival = item.AllowedLateArrival ?? new TimeSpan(0),
                    AllowedEarlyDeparture = item.AllowedEarlyDeparture ?? new TimeSpan(0),
                    MaximumAllowedOverTime = item.MaximumAllowedOverTime,
                    AllowOverTime = item.AllowOverTime
                };

                calculateRemaining(record, FromDate);
                DataList.Add(record);
            }
            return new ServiceResult<List<AttendanceReportDetailViewModel>>
            {
                Data = DataList,
                Status = ResultStatus.Success
            };
        }

        /// <summary>
        /// Fills the actual times and the leave, holiday and weekend flags in place on the given
        /// row. It relies on EmployeeDeviceCode matching the log's EnrollId, and the status checks
        /// run only when Absent already holds "Yes".
        /// </summary>
        void calculateRemaining(AttendanceReportDetailViewModel eachRow, DateTime FromDate)
        {
           // Both actual times default to "00:00" and stay that way when punches are disabled or
           // none are logged.
           eachRow.ActualTimeIn = new TimeSpan(0).ToString("hh\\:mm");
            eachRow.ActualTimeOut = new TimeSpan(0).ToString("hh\\:mm");

            if (!eachRow.NoPunch)
            {
                // Gets the non-deleted punches for the device code on the report's calendar date.
                var logdata = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();

                if (logdata != null && logdata.Count() > 0)
                {
                    // The earliest punch becomes the time in, on the 24-hour clock. Example:
                    // punches at 08:52, 13:05 and 17:40 give in 08:52 and, for a two-punch
                    // employee, out 17:40. A single punch leaves out at "00:00".
                    eachRow.ActualTimeIn = logdata.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");

                    // Only two-punch employees get a time out. For others it stays "00:00" even
                    // when many punches exist.
                    if (eachRow.TwoPunch && logdata.Count > 1)
                        eachRow.ActualTimeOut = logdata.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                }
            }
            // Absent is not assigned in this method, so these lookups depend on a value already on
            // the row.
            if (eachRow.Absent == "Yes")
            {
                var curdate = FromDate.Date;
                // Leave covers the date when its start day is on or before it and its end is at or
                // after that day's midnight. So a leave ending on the date itself, at any hour,
                // counts.
                var onLeave = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) && x.To >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();

                if (onLeave != null)
                {
                    // Leave takes precedence, and the holiday and weekend checks are skipped.
                    eachRow.OnLeave = "Yes";
                }
                else
                {
                    // Only a holiday covering the date that the employee is linked to counts.
                    // Without one, the weekly off check runs.
                    var holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) && x.EndDate >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    if (holiday != null)
                    {
                        // Gets the employee's link to the matched holiday. The holiday query above
                        // already filtered on this same link.
                        var IsHoliday = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();



                        if (IsHoliday != null)
                        {
                            eachRow.Holiday = "Yes";

                            // Rows of type None have their planned times cleared on a holiday.
                            // Other types keep the times taken from their roster.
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
                            // Weekly off days are matched on the DayOfWeek number, Sunday 0
                            // through Saturday 6. For example, a Friday looks for OffDayId 5.
                            int curday = (int)curdate.DayOfWeek;

                            var wo = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == curday).FirstOrDefault();
                            if (wo != null)
                            {
                                eachRow.Weekend = "Yes";
                                if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                                {
                                    eachRow.PlannedTimeIn = "00:00";
                                    eachRow.PlannedTimeOut = "00:00";
                                }
                            }
                        }
                        else if(eachRow.PlannedTimeIn== "00:00") /// for shift type is week or month
                        {
                            // A non-None row without planned times had no roster shift for the
                            // date, so it is treated as a weekend.
                            eachRow.Weekend = "Yes";
                        }
                    }
                }
            }
        }
    }
}
