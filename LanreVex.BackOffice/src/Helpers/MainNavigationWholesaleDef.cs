/*
 * Builds the Wholesale menu group linking to Wholesale/Create. Its four children cover creating
 * and listing wholesale records, creating a received advance payment, and listing received advance
 * payments. Whenever any granule is active, every item is denied. The parent and first two
 * children need the "PROMETIZD" check, while the two advance payment children need
 * "PROMETPREAVANS" instead.
 */
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Models;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Helpers
{
    public class MainNavigationWholesaleDef : MainNavigationItemDef
    {
        public MainNavigationWholesaleDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        public override MainNavigationItemModel Define()
        {
            // One licence list is shared by the parent and all four children.
            var licences = LicenseHelper.StandardLicences();

            // The parent's flag depends only on "PROMETIZD". With no granules active, a user who
            // passes only "PROMETPREAVANS" has both advance payment children granted while the
            // parent is not. The advance payment creation item routes to the AdvancePayment
            // controller, not to Wholesale.
            var wholesaleNav = new MainNavigationItemModel
            (
                 MainNavigationItemId.Wholesale,
                 !TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("PROMETIZD"),
                 null,
                 "Wholesale",
                 "Create",
                 null,
                 licences,
                 new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.WholesaleCreate,
                         !TreeDef.HasAnyGranule &&
                         TreeDef.AuthInfo.CanAccess("PROMETIZD"),
                         null,
                         "Wholesale",
                         "Create",
                         null,
                         licences,
                         null
                    ),
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.WholesaleIndex,
                         !TreeDef.HasAnyGranule &&
                         TreeDef.AuthInfo.CanAccess("PROMETIZD"),
                         null,
                         "Wholesale",
                         "Index",
                         null,
                         licences,
                         null
                    ),
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.AdvancePaymentCreateReceivingAdvancePayment,
                         !TreeDef.HasAnyGranule &&
                         TreeDef.AuthInfo.CanAccess("PROMETPREAVANS"),
                         null,
                         "AdvancePayment",
                         "CreateReceivingAdvancePayment",
                         null,
                         licences,
                         null
                    ),
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.WholesaleReceivedAdvancePayments,
                         !TreeDef.HasAnyGranule &&
                         TreeDef.AuthInfo.CanAccess("PROMETPREAVANS"),
                         null,
                         "Wholesale",
                         "ReceivedAdvancePayments",
                         null,
                         licences,
                         null
                    )
                }
            );

            return wholesaleNav;
        }
    }
}
