using Pelvavio.AttendanceManagement.Dekstop.Forms.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Main
{
    /// <summary>
    /// Main window: a panel of tiles. The Employee tile shows the employee screen in place of the
    /// tiles; that screen's Exit item brings the tiles back.
    /// </summary>
    public class MainForm : Form
    {
        internal DalvovanFlowPanel TilePanel;
        internal DalvovanTile EmployeeTile;
        internal Employee EmployeeScreen;

        public MainForm()
        {
            Text = "Attendance Management";
            Size = new Size(1000, 720);
            TilePanel = new DalvovanFlowPanel { Dock = DockStyle.Fill };
            EmployeeTile = new DalvovanTile { Text = "Employee", Size = new Size(150, 100), BackColor = Color.SteelBlue };
            EmployeeTile.Click += EmployeeTile_Click;
            TilePanel.Controls.Add(EmployeeTile);
            Controls.Add(TilePanel);
        }

        internal void EmployeeTile_Click(object sender, EventArgs e)
        {
            TilePanel.Visible = false;
            EmployeeScreen = new Employee(Employee_Exit) { Dock = DockStyle.Fill };
            Controls.Add(EmployeeScreen);
        }

        internal void Employee_Exit(object sender, EventArgs e)
        {
            Controls.Remove(EmployeeScreen);
            EmployeeScreen.Dispose();
            EmployeeScreen = null;
            TilePanel.Visible = true;
        }
    }
}
