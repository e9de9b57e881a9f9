using System;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Common
{
    /// <summary>
    /// The create, edit, delete and search actions of an entry screen.
    /// </summary>
    public interface ICrudBaseUserControl
    {
        void createToolStripMenuItem_Click(object sender, EventArgs e);
        void editToolStripMenuItem_Click(object sender, EventArgs e);
        void deleteToolStripMenuItem_Click(object sender, EventArgs e);
        void searchToolStripMenuItem_Click(object sender, EventArgs e);
    }
}
