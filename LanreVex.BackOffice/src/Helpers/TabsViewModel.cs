/*
 * Bundles a tab list with a control id and the selected tab id, which the constructor checks
 * against the tabs.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.BackOffice.Helpers
{
    public class TabsViewModel
    {
        /// <summary>
        /// selectedTabId is kept only when some tab's Id equals it exactly; otherwise SelectedTabId
        /// is null.
        /// </summary>
        public TabsViewModel(IEnumerable<TabViewModel> tabs, string selectedTabId, string controlId)
        {
            Tabs = tabs;
            ControlId = controlId;

            // No match - clear tab
            if (!Tabs.Any(tab => tab.Id == selectedTabId))
            {
                SelectedTabId = null;
                return;
            }

            SelectedTabId = selectedTabId;
        }

        public string ControlId { get; private set; }

        public IEnumerable<TabViewModel> Tabs { get; private set; }

        public string SelectedTabId { get; private set; }
    }
}
