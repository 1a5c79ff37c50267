/*
 * Builds the manufacturing entry of the main navigation: a parent item with two child items that
 * share one licence list. The parent's code and each child's second argument are chosen from the
 * current user's manufacturing type.
 */
using System.Collections.Generic;
using LanreVex.BackOffice.Enums;
using static LanreVex.BackOffice.Enums.LicenseTypes;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.BackOffice.Helpers
{
    public class MainNavigationManufacturingDef : MainNavigationItemDef
    {
        public MainNavigationManufacturingDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        public override MainNavigationItemModel Define()
        {
            // ManufacturingType "X" enables both children, "M" only the production child and "S"
            // only the assembly child. For "S" or any other value the parent uses the assembly
            // code.
            var condition = CurrentUser.ManufacturingType == "X" ||
                            CurrentUser.ManufacturingType == "M";

            // One list instance is passed to the parent and to both children.
            var licenceTypes = new List<LicenseType>()
            {
                LicenseType.WT,
                LicenseType.WS,
                LicenseType.WF,
            };

            return new MainNavigationItemModel(
                MainNavigationItemId.ManufacturingProduction,
                TreeDef.AuthInfo.CanAccess("PROIZ"),
                null,
                "Manufacturing",
                condition ? "MF" : "SE", // Production or assembly: depends on the manufacturing type
                null,
                licenceTypes,
                new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel(
                        MainNavigationItemId.DocumentsIndex,
                        CurrentUser.ManufacturingType == "X" || CurrentUser.ManufacturingType == "M",
                        null,
                        "Manufacturing",
                        "MF", // Production
                        null,
                        licenceTypes
                    ),
                    new MainNavigationItemModel(
                        MainNavigationItemId.DocumentsIndex,
                        CurrentUser.ManufacturingType == "X" || CurrentUser.ManufacturingType == "S",
                        null,
                        "Manufacturing",
                        "SE", // Assembly
                        null,
                        licenceTypes
                    )
                }
            );
        }
    }
}
