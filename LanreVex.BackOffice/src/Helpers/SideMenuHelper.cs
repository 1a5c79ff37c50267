using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.BackOffice.Models;

namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// Lookups and the keyword filter of the side menus whose entries are told apart by type.
    /// </summary>
    public static class SideMenuHelper
    {
        /// <summary>
        /// The visible entries whose title or description holds every keyword, whatever the case;
        /// the entry whose title or id is the active one is marked active.
        /// </summary>
        public static List<SideMenuModel> GetFilteredItems(IEnumerable<SideMenuModel> items, string keywords, string active)
        {
            var words = (keywords ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var result = items
                .Where(x => !x.IsHidden)
                .Where(x => words.All(w => (x.Title + " " + x.Description).IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0))
                .ToList();
            foreach (var item in result)
                item.IsActive = !string.IsNullOrEmpty(active) && (item.Title == active || item.Id == active);
            return result;
        }

        public static string GetMenuId(IEnumerable<SideMenuModel> items, string type)
        {
            return items.FirstOrDefault(x => x.Type == type)?.Id;
        }

        public static string GetMenuTitle(IEnumerable<SideMenuModel> items, string type)
        {
            return items.FirstOrDefault(x => x.Type == type)?.Title;
        }

        public static string GetHelpId(IEnumerable<SideMenuModel> items, string type)
        {
            return items.FirstOrDefault(x => x.Type == type)?.HelpId;
        }
    }
}
