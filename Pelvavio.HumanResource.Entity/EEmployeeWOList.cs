namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// One weekly off of an employee; OffDayId is numbered like DayOfWeek.
    /// </summary>
    public class EEmployeeWOList
    {
        public int Id { get; set; }
        public int EmployeeId { get; set; }
        public virtual EEmployee Employee { get; set; }
        public int OffDayId { get; set; }
        public int AfterDays { get; set; }
    }
}
