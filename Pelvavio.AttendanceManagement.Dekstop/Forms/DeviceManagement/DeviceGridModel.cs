/*
 * Holds one device's settings as grid rows, with read-only properties that turn the numeric
 * connection type and model codes into display text.
 */
namespace Pelvavio.AttendanceManagement.Dekstop.Forms.DeviceManagement
{
    public class DeviceGridModel
    {
        public int Id { get; set; }
        public string MachineCode { get; set; }
        public int ConnectionType { get; set; }
        /// <summary>
        /// Only 0 shows as TCP/IP; every other value, including unknown codes, shows as USB.
        /// </summary>
        public string ConnectionName { get { return ConnectionType == 0 ? "TCP/IP" : "USB"; } }
        public string IpAddress { get; set; }
        public int PortNo { get; set; }
        public int TimeOut { get; set; }
        public int MachineModel { get; set; }
        public string MachineModelName
        {
            get
            {
                switch (MachineModel)
                {
                    case 0: return "SA 101";
                    case 1: return "ZKTeco";
                    case 2: return "M-Series (F20)";
                    case 3: return "ZKTeco M-Series";
                    // Codes outside 0 to 3 fall back to the same text as code 1.
                    default: return "ZKTeco";
                }
            }
        }
        public string MachineName { get; set; }
        public int BaudRate { get; set; }
    }
}
