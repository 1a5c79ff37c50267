/*
 * Builds the Transfer menu group, linking to Transfer/Create, with children for creating and
 * listing transfers. Parent and both children share one condition: no granule is active and the
 * "PROMETPRENOS" check passes. Any active granule therefore hides the whole group. All three items
 * use the standard licences.
 */
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Models;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Helpers
{
    public class MainNavigationTransferDef : MainNavigationItemDef
    {
        public MainNavigationTransferDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        public override MainNavigationItemModel Define()
        {
            // One licence list is shared by the parent and both children.
            var licences = LicenseHelper.StandardLicences();

            // The parent link targets the same controller and action as its Create child, and both
            // have the same access condition.
            var transferNav = new MainNavigationItemModel
            (
                 MainNavigationItemId.Transfer,
                 !TreeDef.HasAnyGranule &&
                 TreeDef.AuthInfo.CanAccess("PROMETPRENOS"),
                 null,
                 "Transfer",
                 "Create",
                 null,
                 licences,
                 new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.TransferCreate,
                         !TreeDef.HasAnyGranule &&
                         TreeDef.AuthInfo.CanAccess("PROMETPRENOS"),
                         null,
                         "Transfer",
                         "Create",
                         null,
                         licences,
                         null
                    ),
                    new MainNavigationItemModel
                    (
                         MainNavigationItemId.TransferIndex,
                         !TreeDef.HasAnyGranule &&
                         TreeDef.AuthInfo.CanAccess("PROMETPRENOS"),
                         null,
                         "Transfer",
                         "Index",
                         null,
                         licences,
                         null
                    )
                }
            );

            return transferNav;
        }
    }
}
