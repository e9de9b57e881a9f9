/*
 * Punch entered by hand for one employee at one date and time, with a remark.
 */
using System;

namespace Pelvavio.HumanResource.Entity
{
    public class EManualPunch
    {
        public int Id { get; set; }
        public int EmployeeId { get; set; }
        public virtual EEmployee Employee { get; set; }
        public DateTime DateTime { get; set; }
        public string Remark { get; set; }
    }
}
