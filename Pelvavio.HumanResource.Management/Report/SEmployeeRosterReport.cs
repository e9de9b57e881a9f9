/*
 * Builds a day-by-day roster report for a given list of employees over an inclusive date range.
 * Employees are split by shift type, and each group takes its shift from a different source: a
 * standing shift assignment checked against weekly off days, a dated roster, or a weekday-keyed
 * weekly roster. All lookups go through one database context held by the instance. Rows are
 * appended date by date, with the three groups in a fixed order within each date.
 */
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.HumanResource.Management.Report.ReportViewModel;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Pelvavio.HumanResource.Management.Report
{
    public class SEmployeeRosterReport
    {
        /// <summary>
        /// Created once in the constructor and used by every query in Get, so all lookups for a
        /// report share this context.
        /// </summary>
        DalvovanDBContext db;

        public SEmployeeRosterReport() 
        {
            db = new DalvovanDBContext();
        }

        /// <summary>
        /// FromDate's time of day is kept. With FromDate at 1 Jan 10:00 and ToDate at 3 Jan 00:00,
        /// only 1 and 2 Jan are produced. If FromDate is after ToDate, the result is an empty list
        /// that still has status Ok. Employees whose ShiftTypeId matches none of the three groups
        /// get no rows.
        /// </summary>
        public ServiceResult<List<EmployeeRosterReportViewModel>> Get(DateTime FromDate, DateTime ToDate, List<EEmployee> empList)
        {
            List<EmployeeRosterReportViewModel> result = new List<EmployeeRosterReportViewModel>();

            // Employees with shift type None take their shift from the standing shift list and are
            // checked against weekly off days.
            var fixedEmployees = empList.Where(x => x.ShiftTypeId == (int)ShiftTypes.None).ToList();

            // Normal employees are looked up in the dated roster each day, and Night employees in
            // the weekday-keyed weekly roster.
            var rosterEmployees = empList.Where(x => x.ShiftTypeId == (int)ShiftTypes.Normal).ToList();
            var weeklyRosterEmployees = empList.Where(x => x.ShiftTypeId == (int)ShiftTypes.Night).ToList();
            // The whole shift list is loaded, so the join below runs in memory rather than in the
            // database.
            var allShiftList = db.EmployeeShitList.ToList();

            // A left join builds one template row per shift entry. An employee with no entry still
            // gets one template with an empty shift code and name. One with several entries gets
            // several templates, and so several rows per day.
            var fixedEmpShift = fixedEmployees.GroupJoin(allShiftList,
                                                    c => c.Id,
                                                    d => d.EmployeeId,
                                                    (c, joined) => new { c, joined })
                                                    .SelectMany(c => c.joined.DefaultIfEmpty(new EEmployeeShitList()), (c, j) => new EmployeeRosterReportViewModel()
                                                    {
                                                        EmployeeId = c.c.Id,
                                                        EmployeeCode = c.c.Code,
                                                        EmployeeName = c.c.Name,
                                                        DepartmentCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Code,
                                                        DepartmentName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Name,
                                                        SectionName = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Name,
                                                        SectionCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Code,
                                                        ShiftCode = j.Shift == null ? "" : j.Shift.Code,
                                                        ShiftName = j.Shift == null ? "" : j.Shift.Name,
                                                    }).ToList();

            // The range includes ToDate. Each pass emits the rows for one date.
            while (FromDate <= ToDate)
            {
                foreach (var item in fixedEmpShift)
                {
                    EmployeeRosterReportViewModel eachRow = new EmployeeRosterReportViewModel()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = item.EmployeeId,
                        EmployeeCode = item.EmployeeCode,
                        EmployeeName = item.EmployeeName,
                        DepartmentCode = item.DepartmentCode,
                        DepartmentName = item.DepartmentName,
                        SectionCode = item.SectionCode,
                        SectionName = item.SectionName,
                        ShiftCode = item.ShiftCode,
                        ShiftName = item.ShiftName,
                        DayName = FromDate.DayOfWeek.ToString(),
                    };
                    // DayOfWeek as an int (Sunday 0 to Saturday 6) is matched against OffDayId.
                    var day = (int)FromDate.DayOfWeek;
                    var isWeeklyoff = db.EmployeeWOList.Where(x => x.EmployeeId == eachRow.EmployeeId && x.OffDayId == day).FirstOrDefault();
                    if (isWeeklyoff != null)
                    {
                        // Only the name is replaced, so the template's shift code is kept on an
                        // off day.
                        eachRow.ShiftName = "Weekend";
                    }
                    result.Add(eachRow);
                }



                foreach (var c in rosterEmployees)
                {
                    // Both dates are truncated to the day, so a roster entry matches at any time
                    // on the same calendar day.
                    var roster = db.Roster
                                   .Where(x => x.EmployeeId == c.Id)
                                   .FirstOrDefault(x => DbFunctions.TruncateTime(x.Date) == DbFunctions.TruncateTime(FromDate));
                    // A day with no roster entry is reported as "Weekend" in both the code and the
                    // name.
                    EmployeeRosterReportViewModel eachRow = new EmployeeRosterReportViewModel()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = c.Id,
                        EmployeeCode = c.Code,
                        EmployeeName = c.Name,
                        DepartmentCode = c.GradeGroup == null ? "" : c.GradeGroup.Section.Department.Code,
                        DepartmentName = c.GradeGroup == null ? "" : c.GradeGroup.Section.Department.Name,
                        SectionName = c.GradeGroup == null ? "" : c.GradeGroup.Section.Name,
                        SectionCode = c.GradeGroup == null ? "" : c.GradeGroup.Section.Code,
                        ShiftCode = roster == null ? "Weekend" : roster.Shift.Code,
                        ShiftName = roster == null ? "Weekend" : roster.Shift.Name,
                        DayName = FromDate.DayOfWeek.ToString(),
                    };
                    result.Add(eachRow);
                }

                foreach (var c in weeklyRosterEmployees)
                {

                    // The DayOfWeek value is cast straight to Day, so the two enums are matched by
                    // their numeric values.
                    var currentDay = FromDate.DayOfWeek;
                    var roster = db.WeeklyRoster.Where(x => x.EmployeeId == c.Id && x.Day == (Day)currentDay).FirstOrDefault();

                    EmployeeRosterReportViewModel eachRow = new EmployeeRosterReportViewModel()
                    {
                        WorkDate = FromDate.ToString("dd/MM/yyyy"),
                        EmployeeId = c.Id,
                        EmployeeCode = c.Code,
                        EmployeeName = c.Name,
                        DepartmentCode = c.GradeGroup == null ? "" : c.GradeGroup.Section.Department.Code,
                        DepartmentName = c.GradeGroup == null ? "" : c.GradeGroup.Section.Department.Name,
                        SectionName = c.GradeGroup == null ? "" : c.GradeGroup.Section.Name,
                        SectionCode = c.GradeGroup == null ? "" : c.GradeGroup.Section.Code,
                        ShiftCode = roster == null ? "Weekend" : roster.Shift.Code,
                        ShiftName = roster == null ? "Weekend" : roster.Shift.Name,
                        DayName = FromDate.DayOfWeek.ToString(),
                    };
                    result.Add(eachRow);
                }

                // Advancing the parameter itself ends the loop once it passes ToDate.
                FromDate = FromDate.AddDays(1);
            }

            return new ServiceResult<List<EmployeeRosterReportViewModel>>()
            {
                Data = result,
                Status = ResultStatus.Ok
            };
        }
    }
}
