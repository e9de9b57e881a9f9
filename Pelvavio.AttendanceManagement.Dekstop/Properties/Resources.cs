using System.Drawing;

namespace Pelvavio.AttendanceManagement.Dekstop.Properties
{
    /// <summary>
    /// Stands in for the Resources.resx of the project, which is not in the repo. Manager (the
    /// default employee photo) is a blank placeholder; one instance is kept, so comparing the
    /// picture box image with it tells whether another photo was chosen.
    /// </summary>
    internal class Resources
    {
        private static Bitmap manager;

        internal static Bitmap Manager
        {
            get
            {
                if (manager == null)
                {
                    manager = new Bitmap(128, 128);
                }
                return manager;
            }
        }
    }
}
