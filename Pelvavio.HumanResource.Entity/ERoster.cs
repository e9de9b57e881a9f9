using System;

namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// Shift of an employee on one date.
    /// </summary>
    public class ERoster
    {
        public int Id { get; set; }
        public int EmployeeId { get; set; }
        public DateTime Date { get; set; }
        public int ShiftId { get; set; }
        public virtual EShift Shift { get; set; }
    }
}
