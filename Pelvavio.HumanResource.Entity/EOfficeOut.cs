/*
 * Span during which an employee is out, keyed by EmployeeId with no navigation property.
 */
using System;

namespace Pelvavio.HumanResource.Entity
{
    public class EOfficeOut
    {
        public int Id { get; set; }
        public int EmployeeId { get; set; }
        public DateTime From { get; set; }
        public DateTime To { get; set; }
        public string Remark { get; set; }
    }
}
