/*
 * Recursive menu node with an Id, a ParentId and a child list.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Common
{
    public class NavigationMenu
    {
        public int Id { get; set; }
        public string MenuName { get; set; }
        public int ParentId { get; set; }
        /// <summary>
        /// Starts null because no initializer creates the list.
        /// </summary>
        public List<NavigationMenu> Childrens { get; set; }
    }
}
