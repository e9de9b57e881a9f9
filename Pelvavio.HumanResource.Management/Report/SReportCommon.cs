/*
 * Fills the derived attendance fields of one report row for a single day, with one overload per
 * report row type. Each overload first turns the employee's undeleted punches for FromDate into
 * actual in and out times, also reading the next day's punches for round-the-clock rows. It then
 * seeds LeaveName from Remark. For a row marked absent, it checks in order for a covering leave
 * application, a holiday assigned to the employee and a weekly off day, and stops at the first
 * match. The caller supplies the DalvovanDBContext, and each call runs its queries against it and
 * writes only to the row it is given.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.Services.Common;
using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;

namespace Pelvavio.HumanResource.Management.Report
{
    /// <summary>
    /// Holds only static methods. The five calculateRemaining overloads carry the same steps and
    /// differ only in row type and, for the first one, in the holiday label it writes.
    /// </summary>
    class SReportCommon
    {
        /// <summary>
        /// Mutates eachRow in place and returns nothing. FromDate selects the punches while the
        /// absence lookups parse WorkDate, so if the two differ the times and the absence labels
        /// describe different days. For example, punches at 08:55, 13:02 and 18:10 on a two-punch
        /// day shift give ActualTimeIn 08:55 and ActualTimeOut 18:10.
        /// </summary>
        public static void calculateRemaining(AttendanceReportDetailViewModel eachRow, DateTime FromDate, DalvovanDBContext db)
        {
            var standard = eachRow.Standard;
            // Both times start as a zero TimeSpan formatted as "00:00". That value stays on the
            // row when NoPunch is set, when no punch exists, or when a two-punch shift lacks a
            // second punch.
            eachRow.ActualTimeIn = new TimeSpan().ToString("hh\\:mm");
            eachRow.ActualTimeOut = new TimeSpan().ToString("hh\\:mm");



            // NoPunch rows skip the punch lookup entirely, keep both times at "00:00" and go
            // straight to the LeaveName and absence steps.
            if (!eachRow.NoPunch)
            {
                // Undeleted punches are matched on device code and calendar date, using TruncateTime
                // on both sides so the time of day does not matter. Each round-the-clock row runs a
                // second query for the next day.
                var logdata = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();
                // With no punch on the date, both times stay "00:00" and control continues to the
                // absence checks.
                if (logdata != null && logdata.Count() > 0)
                {
                    // For round-the-clock rows, the in time is taken from FromDate and the out
                    // time from the following day's punches.
                    if (eachRow.RoundTheClock == true)
                    {
                        // Takes the latest punch of FromDate, so punches at 07:50 and 19:58 give
                        // an in time of 19:58. "HH" formats a DateTime as a 24-hour clock, while
                        // the "hh" used for the initial values is TimeSpan formatting, where hours
                        // already run 00 to 23.
                        eachRow.ActualTimeIn = logdata.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        // AddDays(1) crosses month and year ends, so the last day of a month looks
                        // up punches on the first day of the next month.
                        DateTime tomorowDate = FromDate.AddDays(1);
                        var tomorowlogdata = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(tomorowDate) && x.IsDelete == false).ToList();
                        // The out time is written only when the next day has more than one punch.
                        // The value itself is the earliest punch of the next day.
                        if (eachRow.TwoPunch == true && tomorowlogdata.Count > 1) eachRow.ActualTimeOut = tomorowlogdata.Min(x => x.DateTime).ToString("HH\\:mm");


                    }
                    else
                    {
                        // Day shifts take the earliest punch of FromDate as the in time.
                        eachRow.ActualTimeIn = logdata.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        // The out time is the latest punch and is set only for two-punch rows with
                        // at least two punches. A single 09:01 punch gives in 09:01 and out
                        // "00:00".
                        if (eachRow.TwoPunch == true && logdata.Count > 1) eachRow.ActualTimeOut = logdata.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                    }
                }
            }



            // LeaveName defaults to the first three characters of Remark and is replaced below
            // only when an absence reason is found. A Remark shorter than three characters makes
            // Substring throw ArgumentOutOfRangeException, and a null Remark throws
            // NullReferenceException.
            eachRow.LeaveName = eachRow.Remark.Substring(0, 3);
            // Absent is compared as the exact, case-sensitive string "Yes". Any other value skips
            // all leave, holiday and weekly-off lookups.
            if (eachRow.Absent == "Yes")
            {
                // WorkDate is parsed back with the "dd/MM/yyyy" pattern and the culture it was
                // written with.
                DateTime curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);
                // A leave application covers the day when its truncated From is on or before the
                // day and its To is on or after the day's midnight, so a To carrying a time part
                // still matches. With overlapping applications no ordering is applied, and the row
                // the database returns first is used.
                var leave = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) && x.To >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
                // Leave takes precedence: once a leave is found, neither the holiday nor the
                // weekly-off table is queried.
                if (leave != null)
                {
                    eachRow.OnLeave = "Yes";
                    // The label is the leave type's Code, reached through the LeaveMaster
                    // navigation, and it replaces the Remark prefix.
                    eachRow.LeaveName = leave.LeaveMaster.Code;
                }
                else {
                    // Only a holiday whose range covers the day and that is assigned to this
                    // employee is picked. Without one, the weekly off is checked below.
                    var holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) && x.EndDate >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    // Holiday and weekly off are exclusive here: when a covering holiday exists,
                    // the weekly-off table is not consulted.
                    if (holiday != null)
                    {
                        // Fetches the employee-holiday link row for the chosen holiday. Its
                        // Holiday navigation supplies the name written to LeaveName.
                        var isHolidayForEmp = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                        if (isHolidayForEmp != null) {
                            eachRow.Holiday = "Yes";
                            // Unlike the other overloads, which write the fixed label "H/O", this
                            // one shows the holiday's own Name.
                            eachRow.LeaveName = isHolidayForEmp.Holiday.Name;
                            // Only rows whose ShiftTypeId equals the int value of ShiftTypes.None
                            // get their planned times zeroed. Rows with a shift keep the planned
                            // times they arrived with.
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";
                            }

                        }
                        
                    }
                    else {
                        // DayOfWeek numbers Sunday as 0 through Saturday as 6, so OffDayId is
                        // matched on that scheme. A Friday gives 5 and matches an EmployeeWOList
                        // row with OffDayId 5.
                        int day = (int)curdate.DayOfWeek;
                        var woList = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == day).FirstOrDefault();
                        if (woList != null) {
                            eachRow.Weekend = "Yes";
                            // Fixed label for a weekly off day. If no off-day row matches, the row
                            // keeps the Remark prefix and none of OnLeave, Holiday or Weekend is
                            // set.
                            eachRow.LeaveName = "W/O";
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";
                            }
                        }
                    }



                 


                }
                
                }

        }


        /// <summary>
        /// Same steps as the AttendanceReportDetailViewModel overload, applied to a
        /// MonthlyWiseReport row. Here the holiday label is the fixed "H/O" rather than the
        /// holiday's name.
        /// </summary>
        public static void calculateRemaining(MonthlyWiseReport eachRow, DateTime FromDate, DalvovanDBContext db)
        {
            var standard = eachRow.Standard;
            eachRow.ActualTimeIn = new TimeSpan().ToString("hh\\:mm");
            eachRow.ActualTimeOut = new TimeSpan().ToString("hh\\:mm");



            if (!eachRow.NoPunch)
            {
                var logdata = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();
                if (logdata != null && logdata.Count() > 0)
                {
                    if (eachRow.RoundTheClock == true)
                    {
                        // Round-the-clock in time is the latest punch on FromDate, so with 08:00
                        // and 21:05 logged, 21:05 is used.
                        eachRow.ActualTimeIn = logdata.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        DateTime tomorowDate = FromDate.AddDays(1);
                        var tomorowlogdata = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(tomorowDate) && x.IsDelete == false).ToList();
                        // Next-day punches at 06:58 and 07:30 give an out time of 06:58. A lone
                        // 06:58 punch leaves "00:00", because the count must exceed one.
                        if (eachRow.TwoPunch == true && tomorowlogdata.Count > 1) eachRow.ActualTimeOut = tomorowlogdata.Min(x => x.DateTime).ToString("HH\\:mm");


                    }
                    else
                    {
                        eachRow.ActualTimeIn = logdata.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        if (eachRow.TwoPunch == true && logdata.Count > 1) eachRow.ActualTimeOut = logdata.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                    }
                }
            }



            // Runs whether or not the row is absent, so present rows also carry the Remark prefix
            // in LeaveName.
            eachRow.LeaveName = eachRow.Remark.Substring(0, 3);
            if (eachRow.Absent == "Yes")
            {
                // A WorkDate not in dd/MM/yyyy form makes ParseExact throw FormatException, which
                // stops the row before any absence lookup.
                DateTime curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);
                var leave = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) && x.To >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
                if (leave != null)
                {
                    eachRow.OnLeave = "Yes";
                    eachRow.LeaveName = leave.LeaveMaster.Code;
                }
                else
                {
                    // The Any subquery limits candidates to holidays linked to this employee, so a
                    // holiday assigned only to others does not block the weekly-off check.
                    var holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) && x.EndDate >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    if (holiday != null)
                    {
                        var isHolidayForEmp = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                        if (isHolidayForEmp != null)
                        {
                            eachRow.Holiday = "Yes";
                            // Fixed holiday label. This overload uses the link row only as a
                            // presence check, not for the holiday's name.
                            eachRow.LeaveName = "H/O";
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";

                            }

                        }

                    }
                    else
                    {
                        // Same Sunday-is-0 numbering as the other overloads, compared against
                        // OffDayId.
                        int day = (int)curdate.DayOfWeek;
                        var woList = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == day).FirstOrDefault();
                        if (woList != null)
                        {
                            eachRow.Weekend = "Yes";
                            eachRow.LeaveName = "W/O";
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";

                            }
                        }
                    }




                }

            }

        }

        /// <summary>
        /// Same steps for a DepartmentWiseReport row, with "H/O" as the holiday label.
        /// </summary>
        public static void calculateRemaining(DepartmentWiseReport eachRow, DateTime FromDate, DalvovanDBContext db)
        {
            var standard = eachRow.Standard;
            eachRow.ActualTimeIn = new TimeSpan().ToString("hh\\:mm");
            eachRow.ActualTimeOut = new TimeSpan().ToString("hh\\:mm");



            if (!eachRow.NoPunch)
            {
                // Punches are read on every call, so a report that calls this per employee and day
                // issues one punch query per row unless NoPunch is set. Round-the-clock rows with
                // punches add a second query.
                var logdata = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();
                if (logdata != null && logdata.Count() > 0)
                {
                    if (eachRow.RoundTheClock == true)
                    {
                        eachRow.ActualTimeIn = logdata.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        DateTime tomorowDate = FromDate.AddDays(1);
                        var tomorowlogdata = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(tomorowDate) && x.IsDelete == false).ToList();
                        if (eachRow.TwoPunch == true && tomorowlogdata.Count > 1) eachRow.ActualTimeOut = tomorowlogdata.Min(x => x.DateTime).ToString("HH\\:mm");


                    }
                    else
                    {
                        eachRow.ActualTimeIn = logdata.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        if (eachRow.TwoPunch == true && logdata.Count > 1) eachRow.ActualTimeOut = logdata.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                    }
                }
            }



            eachRow.LeaveName = eachRow.Remark.Substring(0, 3);
            if (eachRow.Absent == "Yes")
            {
                DateTime curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);
                // The leave check comes before the holiday and weekly-off checks, and only the
                // first match labels the row.
                var leave = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) && x.To >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
                if (leave != null)
                {
                    eachRow.OnLeave = "Yes";
                    eachRow.LeaveName = leave.LeaveMaster.Code;
                }
                else
                {
                    var holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) && x.EndDate >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    if (holiday != null)
                    {
                        var isHolidayForEmp = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                        if (isHolidayForEmp != null)
                        {
                            eachRow.Holiday = "Yes";
                            eachRow.LeaveName = "H/O";
                            // Zeroing planned times applies only to rows without a shift type.
                            // Rows with a shift keep their planned times even on a holiday.
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";

                            }

                        }

                    }
                    else
                    {
                        // Reached only when the employee has neither a covering leave nor an
                        // assigned holiday on the parsed WorkDate.
                        int day = (int)curdate.DayOfWeek;
                        var woList = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == day).FirstOrDefault();
                        if (woList != null)
                        {
                            eachRow.Weekend = "Yes";
                            eachRow.LeaveName = "W/O";
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";

                            }
                        }
                    }




                }

            }

        }



        /// <summary>
        /// Same steps for a SectionWiseReport row, with "H/O" as the holiday label.
        /// </summary>
        public static void calculateRemaining(SectionWiseReport eachRow, DateTime FromDate, DalvovanDBContext db)
        {
            var standard = eachRow.Standard;
            eachRow.ActualTimeIn = new TimeSpan().ToString("hh\\:mm");
            eachRow.ActualTimeOut = new TimeSpan().ToString("hh\\:mm");



            if (!eachRow.NoPunch)
            {
                var logdata = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();
                if (logdata != null && logdata.Count() > 0)
                {
                    // RoundTheClock and TwoPunch are compared with == true, which also keeps the
                    // check valid if these are nullable booleans, where null counts as false.
                    if (eachRow.RoundTheClock == true)
                    {
                        eachRow.ActualTimeIn = logdata.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        DateTime tomorowDate = FromDate.AddDays(1);
                        var tomorowlogdata = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(tomorowDate) && x.IsDelete == false).ToList();
                        if (eachRow.TwoPunch == true && tomorowlogdata.Count > 1) eachRow.ActualTimeOut = tomorowlogdata.Min(x => x.DateTime).ToString("HH\\:mm");


                    }
                    else
                    {
                        eachRow.ActualTimeIn = logdata.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        if (eachRow.TwoPunch == true && logdata.Count > 1) eachRow.ActualTimeOut = logdata.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                    }
                }
            }



            // Overwritten below only for absent rows that match a leave, holiday or weekly off.
            eachRow.LeaveName = eachRow.Remark.Substring(0, 3);
            if (eachRow.Absent == "Yes")
            {
                DateTime curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);
                var leave = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) && x.To >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
                if (leave != null)
                {
                    eachRow.OnLeave = "Yes";
                    eachRow.LeaveName = leave.LeaveMaster.Code;
                }
                else
                {
                    // Holiday ranges compare a truncated BeginDate with the day and an untruncated
                    // EndDate with the day's midnight. An EndDate with a time part on the day
                    // therefore still covers it.
                    var holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) && x.EndDate >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    if (holiday != null)
                    {
                        var isHolidayForEmp = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                        if (isHolidayForEmp != null)
                        {
                            eachRow.Holiday = "Yes";
                            eachRow.LeaveName = "H/O";
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";

                            }

                        }

                    }
                    else
                    {
                        int day = (int)curdate.DayOfWeek;
                        var woList = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == day).FirstOrDefault();
                        if (woList != null)
                        {
                            // Weekend is set only when no leave and no holiday matched, so at most
                            // one of OnLeave, Holiday and Weekend becomes "Yes".
                            eachRow.Weekend = "Yes";
                            eachRow.LeaveName = "W/O";
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";

                            }
                        }
                    }




                }

            }

        }



        /// <summary>
        /// Same steps for a MonthlyEmployeeSummaryReport row, with "H/O" as the holiday label.
        /// </summary>
        public static void calculateRemaining(MonthlyEmployeeSummaryReport eachRow, DateTime FromDate, DalvovanDBContext db)
        {
            var standard = eachRow.Standard;
            eachRow.ActualTimeIn = new TimeSpan().ToString("hh\\:mm");
            eachRow.ActualTimeOut = new TimeSpan().ToString("hh\\:mm");



            if (!eachRow.NoPunch)
            {
                var logdata = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(FromDate) && x.IsDelete == false).ToList();
                if (logdata != null && logdata.Count() > 0)
                {
                    if (eachRow.RoundTheClock == true)
                    {
                        eachRow.ActualTimeIn = logdata.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        DateTime tomorowDate = FromDate.AddDays(1);
                        var tomorowlogdata = db.GLogData.Where(x => x.EnrollId == eachRow.EmployeeDeviceCode && DbFunctions.TruncateTime(x.DateTime) == DbFunctions.TruncateTime(tomorowDate) && x.IsDelete == false).ToList();
                        if (eachRow.TwoPunch == true && tomorowlogdata.Count > 1) eachRow.ActualTimeOut = tomorowlogdata.Min(x => x.DateTime).ToString("HH\\:mm");


                    }
                    else
                    {
                        // Earliest punch of FromDate becomes the in time for rows that are not
                        // round-the-clock.
                        eachRow.ActualTimeIn = logdata.OrderBy(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                        if (eachRow.TwoPunch == true && logdata.Count > 1) eachRow.ActualTimeOut = logdata.OrderByDescending(x => x.DateTime).First().DateTime.ToString("HH\\:mm");
                    }
                }
            }



            eachRow.LeaveName = eachRow.Remark.Substring(0, 3);
            if (eachRow.Absent == "Yes")
            {
                DateTime curdate = DateTime.ParseExact(eachRow.WorkDate, "dd/MM/yyyy", CultureInfo.CurrentCulture);
                // Only the first covering application is used, and its LeaveMaster Code becomes
                // the label.
                var leave = db.LeaveApplication.Where(x => x.EmployeeId == eachRow.EmployeeId && DbFunctions.TruncateTime(x.From) <= DbFunctions.TruncateTime(curdate) && x.To >= DbFunctions.TruncateTime(curdate)).FirstOrDefault();
                if (leave != null)
                {
                    eachRow.OnLeave = "Yes";
                    eachRow.LeaveName = leave.LeaveMaster.Code;
                }
                else
                {
                    var holiday = db.Holiday.Where(x => DbFunctions.TruncateTime(x.BeginDate) <= DbFunctions.TruncateTime(curdate) && x.EndDate >= DbFunctions.TruncateTime(curdate) && db.HolidayEmployee.Any(e => e.HolidayId == x.Id && e.EmployeeId == eachRow.EmployeeId)).FirstOrDefault();
                    if (holiday != null)
                    {
                        var isHolidayForEmp = db.HolidayEmployee.Where(x => x.EmployeeId == eachRow.EmployeeId && x.HolidayId == holiday.Id).FirstOrDefault();
                        if (isHolidayForEmp != null)
                        {
                            eachRow.Holiday = "Yes";
                            eachRow.LeaveName = "H/O";
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";

                            }

                        }

                    }
                    else
                    {
                        int day = (int)curdate.DayOfWeek;
                        // At most one weekly-off row is needed. FirstOrDefault ignores any
                        // duplicates for the same employee and day.
                        var woList = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == day).FirstOrDefault();
                        if (woList != null)
                        {
                            eachRow.Weekend = "Yes";
                            eachRow.LeaveName = "W/O";
                            // As with holidays, a weekly off zeroes the planned times only when
                            // the row has no shift type.
                            if (eachRow.ShiftTypeId == (int)ShiftTypes.None)
                            {
                                eachRow.PlannedTimeIn = "00:00";
                                eachRow.PlannedTimeOut = "00:00";

                            }
                        }
                    }




                }

            }

        }


    }
}
