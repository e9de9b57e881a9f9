/*
 * Extends ESection with two plain text properties holding a company name and a department name.
 */
using Pelvavio.HumanResource.Entity;
namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Main
{
    public class SectionGridModel : ESection
    {
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
    }
}
