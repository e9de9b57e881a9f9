namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// Shift of an employee on one day of the week.
    /// </summary>
    public class EWeeklyRoster
    {
        public int Id { get; set; }
        public int EmployeeId { get; set; }
        public Day Day { get; set; }
        public int ShiftId { get; set; }
        public virtual EShift Shift { get; set; }
    }
}
