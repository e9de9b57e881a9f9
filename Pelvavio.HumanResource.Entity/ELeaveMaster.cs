/*
 * Leave type master with a Code and Name and the two flags WeeklyOffInclude and HolidayInclude.
 */
namespace Pelvavio.HumanResource.Entity
{
    public class ELeaveMaster
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool WeeklyOffInclude { get; set; }
        public bool HolidayInclude { get; set; }
    }
}
