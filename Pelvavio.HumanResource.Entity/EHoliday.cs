/*
 * Named holiday running from BeginDate to EndDate; EHolidayEmployee assigns it to employees.
 */
using System;

namespace Pelvavio.HumanResource.Entity
{
    public class EHoliday
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
