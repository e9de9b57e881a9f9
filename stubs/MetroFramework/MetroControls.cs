// Stand-in for the MetroFramework (MetroModernUI) WinForms library, which no registry here serves.
// Each control is the plain WinForms control it is modelled on, with only the members the program sets.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroButton : Button
    {
    }

    public class MetroCheckBox : CheckBox
    {
    }

    // A drop-down list, as the Metro combo box is: its text is always that of the selected item.
    public class MetroComboBox : ComboBox
    {
        public MetroComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }

    public class MetroDateTime : DateTimePicker
    {
    }

    public class MetroGrid : DataGridView
    {
    }

    public class MetroLabel : Label
    {
    }

    public class MetroPanel : Panel
    {
    }

    public class MetroRadioButton : RadioButton
    {
    }

    public class MetroTabControl : TabControl
    {
    }

    public class MetroTabPage : TabPage
    {
    }

    public class MetroTextBox : TextBox
    {
    }

    public class MetroTile : Button
    {
        public Control ActiveControl { get; set; }
        public ContentAlignment TileImageAlign { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
        public bool UseTileImage { get; set; }
    }
}
