namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// One entry of an employee's shift list; AfterDays is the number of days the shift runs.
    /// </summary>
    public class EEmployeeShitList
    {
        public int Id { get; set; }
        public int EmployeeId { get; set; }
        public virtual EEmployee Employee { get; set; }
        public int ShiftId { get; set; }
        public virtual EShift Shift { get; set; }
        public int AfterDays { get; set; }
    }
}
