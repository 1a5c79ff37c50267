/*
 * Builds the price change section of the navigation tree: a top entry and two children on the
 * PriceChange controller, Create and Index. The top entry opens the same page as its first child,
 * and the grant condition is evaluated three times from TreeDef rather than stored once.
 */
using LanreVex.BackOffice.Enums;
using static LanreVex.BackOffice.Enums.LicenseTypes;
using LanreVex.BackOffice.Models;
using static LanreVex_Data.Localizations.Localizer;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// Price change menu, shown only when no granule is active and the PROMETSPRCENE permission is
    /// held.
    /// </summary>
    public class MainNavigationPriceChangeDef : MainNavigationItemDef
    {
        public MainNavigationPriceChangeDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        /// <summary>
        /// TreeDef flags are read here, so this must run after MainNavigationTreeDef.Define has set
        /// them; before that, HasAnyGranule is false.
        /// </summary>
        public override MainNavigationItemModel Define()
        {
            // The parent and both children share one licence list and the same visibility
            // condition, so they are always shown or hidden together.
            var licences = LicenseHelper.StandardLicences();

            // With any granule active, even one unrelated to pricing, the whole section is denied
            // whatever permissions are held; no entry here has a granule-specific path.
            var priceChangeNav = new MainNavigationItemModel
            (
                 MainNavigationItemId.PriceChange,
                 !TreeDef.HasAnyGranule &&
                 TreeDef.AuthInfo.CanAccess("PROMETSPRCENE"),
                 null,
                 "PriceChange",
                 "Create",
                 null,
                 licences,
                 new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.PriceChangeCreate,
                         !TreeDef.HasAnyGranule &&
                         TreeDef.AuthInfo.CanAccess("PROMETSPRCENE"),
                         null,
                         "PriceChange",
                         "Create",
                         null,
                         licences,
                         null
                    ),
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.PriceChangeIndex,
                         !TreeDef.HasAnyGranule &&
                         TreeDef.AuthInfo.CanAccess("PROMETSPRCENE"),
                         null,
                         "PriceChange",
                         "Index",
                         null,
                         licences,
                         null
                    )
                }
            );

            return priceChangeNav;
        }
    }
}
