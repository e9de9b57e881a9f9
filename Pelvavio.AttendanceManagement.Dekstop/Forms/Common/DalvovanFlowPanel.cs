/*
 * Empty FlowLayoutPanel subclass that adds nothing to the base panel.
 */
using Pelvavio.AttendanceManagement.Dekstop.Properties;
using System.Windows.Forms;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Common
{
    public class DalvovanFlowPanel : FlowLayoutPanel
    {
    }
}
