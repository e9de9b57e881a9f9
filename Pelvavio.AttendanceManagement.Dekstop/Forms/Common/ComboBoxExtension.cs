/*
 * Binds a generic list to a WinForms combo box, setting which item properties supply the shown
 * text and the selected value.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Common
{
    public static class ComboBoxExtension
    {
        public static void BindDataToCombobox<T>(this ComboBox comboBox, List<T> data, string displayMember, string valueMember)
        {
            comboBox.DisplayMember = displayMember;
            comboBox.ValueMember = valueMember;
            // The data source is assigned last, after both member names, so binding already uses
            // them.
            comboBox.DataSource = data;
        }
    }
}
