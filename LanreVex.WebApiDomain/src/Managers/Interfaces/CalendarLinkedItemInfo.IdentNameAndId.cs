/*
 * Carries a linked item's text ident, its name and its integer id.
 */
using LanreVex.WebApiDomain.Models.WorkHours;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public class CalendarLinkedItemInfo
    {
        public string ItemIdent { get; set; }
        public string ItemName { get; set; }
        public int ItemQId { get; set; }
    }
}
