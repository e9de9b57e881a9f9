/*
 * Join row that assigns one holiday to one employee, with both sides loadable through navigations.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class EHolidayEmployee
    {
        public int Id { get; set; }
        public int HolidayId { get; set; }
        public virtual EHoliday Holiday { get; set; }
        public int EmployeeId { get; set; }
        public virtual EEmployee Employee { get; set; }
    }
}
