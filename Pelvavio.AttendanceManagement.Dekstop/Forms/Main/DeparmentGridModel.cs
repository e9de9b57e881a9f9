/*
 * Derives from the department entity and adds one settable company name string.
 */
using Pelvavio.HumanResource.Entity;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Main
{
    public class DeparmentGridModel : EDepartment
    {
        public string CompanyName { get; set; }
        public DeparmentGridModel(){}

    }
}
