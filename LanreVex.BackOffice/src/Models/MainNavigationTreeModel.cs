/*
 * Wraps a navigation item together with a dictionary of child items and a set of read-only granule
 * flags, all fixed at construction. Fallback builds a bare root tree. ChildrenLookup flattens a
 * permission tree into a dictionary keyed by item id. GetDefaultEntry picks the landing path from
 * the current user's license type.
 */
using LanreVex.BackOffice.Enums;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class MainNavigationTreeModel
    {
        public MainNavigationItemModel Item { get; }
        public Dictionary<MainNavigationItemId, MainNavigationItemModel> Children { get; }
        public int GranulesCount { get; }
        public bool HasAnyGranule { get; }
        public bool HasDashboardGranule { get; }
        public bool HasInventoryFixedAssetsGranule { get; }
        public bool HasWorkRosterGranule { get; }
        public bool HasTravelOrdersGranule { get; }
        public bool HasB2BGranule { get; }
        public bool HasInventoryGranule { get; }
        public bool HasServiceFieldGranule { get; }

        public MainNavigationTreeModel(MainNavigationItemModel item,
            Dictionary<MainNavigationItemId, MainNavigationItemModel> children = null,
            int granulesCount = 0,
            bool hasAnyGranule = false,
            bool hasDashboardGranule = false,
            bool hasInventoryFixedAssetsGranule = false,
            bool hasWorkRosterGranule = false,
            bool hasTravelOrdersGranule = false,
            bool hasB2BGranule = false,
            bool hasInventoryGranule = false,
            bool hasServiceFieldGranule = false)
        {
            Item = item;
            // A null children argument becomes an empty dictionary, so Children is never null and
            // callers can look items up without a null check.
            Children = children != null ? children : new Dictionary<MainNavigationItemId, MainNavigationItemModel>();
            GranulesCount = granulesCount;
            HasAnyGranule = hasAnyGranule;
            HasDashboardGranule = hasDashboardGranule;
            HasInventoryFixedAssetsGranule = hasInventoryFixedAssetsGranule;
            HasWorkRosterGranule = hasWorkRosterGranule;
            HasTravelOrdersGranule = hasTravelOrdersGranule;
            HasB2BGranule = hasB2BGranule;
            HasInventoryGranule = hasInventoryGranule;
            HasServiceFieldGranule = hasServiceFieldGranule;
        }

        /// <summary>
        /// Returns a tree holding only a Root item built with false and six nulls, with a zero
        /// granule count and every flag false.
        /// </summary>
        public static MainNavigationTreeModel Fallback()
        {
            return new MainNavigationTreeModel(new MainNavigationItemModel(MainNavigationItemId.Root, false, null, null, null, null, null, null));
        }

        /// <summary>
        /// Walks the tree depth-first and adds every descendant, but not the starting node, to map
        /// keyed by Id. When an id repeats, the first item met is kept. Passing map into the
        /// recursive call lets every level fill the same dictionary. Example: Root with children A
        /// and B, where A has child C, yields keys A, B and C.
        /// </summary>
        public static Dictionary<MainNavigationItemId, MainNavigationItemModel> ChildrenLookup(MainNavigationItemModel permissionsTree, Dictionary<MainNavigationItemId, MainNavigationItemModel> map = null)
        {
            if (map == null)
            {
                map = new Dictionary<MainNavigationItemId, MainNavigationItemModel>();
            }

            foreach (var item in permissionsTree.Children)
            {
                var child = item.Value;

                if (!map.ContainsKey(child.Id))
                {
                    map.Add(child.Id, child);
                }

                if (child.Children != null)
                {
                    ChildrenLookup(child, map);
                }
            }

            return map;
        }

        /// <summary>
        /// Maps license type WT to "/Manufacturing" and WP to "/Cases"; any other license type
        /// lands on the site root "/".
        /// </summary>
        public string GetDefaultEntry()
        {
            switch (CurrentUser.LicenseType())
            {
                case LicenseTypes.LicenseType.WT: return "/Manufacturing";
                case LicenseTypes.LicenseType.WP: return "/Cases";
                default: return "/";
            }
        }
    }
}
