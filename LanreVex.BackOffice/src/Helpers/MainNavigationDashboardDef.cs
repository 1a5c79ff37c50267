/*
 * Builds the top-level Dashboard entry, a leaf linking to Dashboard/Index under the standard
 * licences.
 */
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Models;

namespace LanreVex.BackOffice.Helpers
{
    public class MainNavigationDashboardDef : MainNavigationItemDef
    {
        public MainNavigationDashboardDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        public override MainNavigationItemModel Define()
        {
            // The access flag requires the "SIFDASH" check to pass. When any granule is active,
            // the dashboard granule must also be one of them. With no granules active, the
            // permission check decides alone.
            var dashboardNav = new MainNavigationItemModel
            (
                 MainNavigationItemId.Dashboard,
                     TreeDef.AuthInfo.CanAccess("SIFDASH") &&
                 (
                     !TreeDef.HasAnyGranule ||
                     TreeDef.HasDashboardGranule
                 ),
                 null,
                 "Dashboard",
                 "Index",
                 null,
                 LicenseHelper.StandardLicences(),
                 null
            );

            return dashboardNav;
        }
    }
}
