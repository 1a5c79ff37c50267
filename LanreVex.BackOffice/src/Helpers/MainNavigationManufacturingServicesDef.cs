/*
 * Defines one menu item with no children that opens the Service controller's Index page for the
 * manufacturing services section. Its licence list is built fresh on each Define call.
 */
using System.Collections.Generic;
using LanreVex.BackOffice.Enums;
using static LanreVex.BackOffice.Enums.LicenseTypes;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.BackOffice.Helpers
{
    public class MainNavigationManufacturingServicesDef : MainNavigationItemDef
    {
        public MainNavigationManufacturingServicesDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        public override MainNavigationItemModel Define()
        {
            // The list includes Unknown, which LicenseHelper.GetType returns for idents that do
            // not parse.
            var servicesLicenceTypes = new List<LicenseType>
            {
                LicenseType.SELTATIX,
                LicenseType.WT,
                LicenseType.WG,
                LicenseType.WM,
                LicenseType.WR,
                LicenseType.Unknown
            };

            // Shown only with the service-field granule and the PROIZ right; CM, WS, WF and WP
            // licences are left out.
            return new MainNavigationItemModel(MainNavigationItemId.ManufacturingServices, TreeDef.HasServiceFieldGranule && TreeDef.AuthInfo.CanAccess("PROIZ"), null, "Service", "Index", null, servicesLicenceTypes);
        }
    }
}
