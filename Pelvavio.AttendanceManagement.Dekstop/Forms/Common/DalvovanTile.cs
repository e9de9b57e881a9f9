/*
 * MetroFramework tile preset: its constructor sets centered text, a left-aligned tile image, white
 * text and selectable behavior.
 */
using System.Drawing;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Common
{
    public class DalvovanTile : MetroFramework.Controls.MetroTile
    {
        public DalvovanTile()
        {
            ActiveControl = null;
            TextAlign = ContentAlignment.MiddleCenter;
            TileImageAlign = ContentAlignment.MiddleLeft;
            UseCustomBackColor = true;
            ForeColor = Color.White;
            // Required so the white ForeColor above replaces the style's color.
            UseCustomForeColor = true;
            UseMnemonic = false;
            UseSelectable = true;
            UseStyleColors = true;
            UseTileImage = true;
            UseWaitCursor = false;
        }
    }
}
