/*
 * Holds the tabs of a tab bar; each tab carries a name, a link, and active and hidden flags.
 */
using System.Collections.Generic;
namespace LanreVex.BackOffice.Models
{
    public class TabNavigationViewModel
    {
        public List<NavigationtabViewModel> Tabs { get; set; }
    }
    public class NavigationtabViewModel
    {
        /// <summary>
        /// This is the only constructor, so every tab needs a name, link and active flag; Hidden
        /// defaults to false, so new NavigationtabViewModel("Items", "/items", true) gives Hidden
        /// false.
        /// </summary>
        public NavigationtabViewModel(string tabName, string link, bool active, bool hidden = false)
        {
            Name = tabName;
            Link = link;
            Active = active;
            Hidden = hidden;
        }
        public string Name { get; set; }
        public string Link { get; set; }
        public bool Active { get; set; }
        public bool Hidden { get; set; }
    }
}
