/*
 * Describes one side-menu entry: its texts, controller and action names, identifiers and three
 * flags. It holds data only, and every flag is false until set.
 */
using System;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class SideMenuModel
    {
        public bool IsNavigation { get; set; }
        public bool IsHidden { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Tooltip { get; set; }
        public string Controller { get; set; }
        public string Action { get; set; }
        public string Type { get; set; }
        public string Id { get; set; }
        public string HelpId { get; set; }
        public bool IsActive { get; set; }
    }
}
