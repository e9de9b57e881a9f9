/*
 * Flat row shape for an employee roster report: one employee, the department and section they
 * belong to, and the shift planned for one work date, with the date and the day name held as text.
 */
namespace Pelvavio.HumanResource.Management.Report.ReportViewModel
{
    public class EmployeeRosterReportViewModel
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
        public string SectionCode { get; set; }
        public string SectionName { get; set; }
        public string WorkDate { get; set; }
        public string ShiftCode { get; set; }
        public string ShiftName { get; set; }
        public string DayName { get; set; }
    }

}
