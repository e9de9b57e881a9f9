using Pelvavio.Services.Common;
using System;
using System.IO;
using System.Windows.Forms;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Common
{
    /// <summary>
    /// Base of the entry screens: shows the help text of the focused input in OutputLabel.
    /// </summary>
    public class BaseUserControl : UserControl
    {
        private static readonly string[] nameSuffixes = { "Txt", "Cmb", "Mtb", "Dtp", "Chk", "Rbt" };
        private string modelName;

        public BaseUserControl(string modelName)
        {
            this.modelName = modelName;
        }

        public Control OutputLabel { get; set; }

        /// <summary>
        /// Hooks every T on the page (also inside panels) so that entering it shows its help text,
        /// read from Help/{model}.xml beside the exe under the control's name without its type
        /// suffix (EmailTxt -> Email).
        /// </summary>
        public void BindHelpEvent<T>(Control page) where T : Control
        {
            foreach (Control control in page.Controls)
            {
                if (control is T)
                {
                    string propertyName = control.Name;
                    foreach (string suffix in nameSuffixes)
                    {
                        if (propertyName.EndsWith(suffix))
                        {
                            propertyName = propertyName.Substring(0, propertyName.Length - suffix.Length);
                            break;
                        }
                    }
                    control.Enter += (sender, e) =>
                    {
                        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", modelName + ".xml");
                        OutputLabel.Text = new XmlParser(path).GetHelpText(modelName, propertyName, "en");
                    };
                }
                BindHelpEvent<T>(control);
            }
        }
    }
}
