/*
 * Builds the Orders section: a top entry that links to Order/CreateBuyerOrder and five children on
 * the Order controller, three for buyer orders and two for supplier orders, all using the standard
 * licence list. Grants come from the granule flags on TreeDef and from three permissions, and each
 * child is tested on its own rather than through the parent.
 */
using LanreVex.BackOffice.Enums;
using static LanreVex.BackOffice.Enums.LicenseTypes;
using LanreVex.BackOffice.Models;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// Orders menu. Buyer-order entries are also open under the B2B granule, while supplier-order
    /// entries require that no granule is active.
    /// </summary>
    public class MainNavigationOrdersDef : MainNavigationItemDef
    {
        public MainNavigationOrdersDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        /// <summary>
        /// Example: with only the B2B granule active and NAROCKUP held, the two buyer entries
        /// without route values are granted, the new-tab variant is denied, and both supplier
        /// entries are denied because a granule is active. With no granules and NAROCKUP and
        /// NAROCDOB held but not NAROC, all five children are granted while the top entry is
        /// denied.
        /// </summary>
        public override MainNavigationItemModel Define()
        {
            // The second CreateBuyerOrder child differs from the first only by the newTab route
            // value, which AuthAction passes to UrlHelper.Action, and by being hidden whenever the
            // B2B granule is active.
            var licences = LicenseHelper.StandardLicences();

            // True when there are no granules at all, or when B2B is among them; this gates the
            // buyer-order entries only.
            var baseOrderAccess = !TreeDef.HasAnyGranule || TreeDef.HasB2BGranule;

            // The parent checks NAROC, while buyer children check NAROCKUP and supplier children
            // check NAROCDOB, so each can be granted independently of the parent.
            var ordersNav = new MainNavigationItemModel
            (
                MainNavigationItemId.OrdersTop,
                baseOrderAccess && TreeDef.AuthInfo.CanAccess("NAROC"),
                null,
                "Order",
                "CreateBuyerOrder",
                null,
                licences,
                new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.OrderCreateBuyerOrder,
                         baseOrderAccess && TreeDef.AuthInfo.CanAccess("NAROCKUP"),
                         null,
                         "Order",
                         "CreateBuyerOrder",
                         null,
                         licences,
                         null
                    ),
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.OrderCreateBuyerOrder2,
                         baseOrderAccess &&
                         TreeDef.AuthInfo.CanAccess("NAROCKUP") &&
                         !TreeDef.HasB2BGranule,
                         null,
                         "Order",
                         "CreateBuyerOrder",
                         new { newTab = true },
                         licences,
                         null
                    ),
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.OrderBuyerOrdersReport,
                         baseOrderAccess && TreeDef.AuthInfo.CanAccess("NAROCKUP"),
                         null,
                         "Order",
                         "BuyerOrdersReport",
                         null,
                         licences,
                         null
                    ),
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.OrderCreateSupplierOrder,
                         !TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("NAROCDOB"),
                         null,
                         "Order",
                         "CreateSupplierOrder",
                         null,
                         licences,
                         null
                    ),
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.OrderSupplierOrdersReport,
                         !TreeDef.HasAnyGranule &&
                         TreeDef.AuthInfo.CanAccess("NAROCDOB"),
                         null,
                         "Order",
                         "SupplierOrdersReport",
                         null,
                         licences,
                         null
                    )
                }
            );

            return ordersNav;
        }
    }
}
