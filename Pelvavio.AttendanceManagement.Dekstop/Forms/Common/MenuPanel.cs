/*
 * Plain holder pairing one Button with one FlowLayoutPanel; it has no logic.
 */
using System.Windows.Forms;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Common
{
    public class MenuPanel
    {
        public Button Button { get; set; }
        public FlowLayoutPanel FlowPanel { get; set; }
    }    
}
