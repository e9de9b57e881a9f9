/*
 * Flat row for the employee grid; the join date is text so it can show in AD or BS form, and
 * IDCardNo carries the employee's Code.
 */
namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Main
{
    /// <summary>
    /// One row of the employee grid.
    /// </summary>
    public class EmployeeGridModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string IDCardNo { get; set; }
        public string DateOfJoin { get; set; }
        public string Department { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public int? ShiftType { get; set; }
        public string Shift { get; set; }
    }
}
