/*
 * Builds sections of the back office main menu as MainNavigationItemModel trees. Each section
 * class gets the shared MainNavigationTreeDef through its constructor, and its Define reads
 * TreeDef to build a parent item, usually with child items. Each item carries an id, a visibility
 * flag, a controller and action to open, and often a licence list. Visibility flags combine rights
 * checks through TreeDef.AuthInfo with the tree's granule flags. MainNavigationControllerAction is
 * a small immutable holder for a controller, an action and route values.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using LanreVex.BackOffice.Enums;
using static LanreVex.BackOffice.Enums.LicenseTypes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;
using SELTATIX.Contracts.Enums;
using LanreVex.BackOffice.Authorization;

namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// Represents a main navigation controller action.
    /// </summary>
    public class MainNavigationControllerAction
    {
        /// <summary>
        /// The controller and action names are passed straight to URL generation, so they must
        /// match existing MVC routes.
        /// </summary>
        public string Controller { get; }
        /// <summary>
        /// Name of the action within Controller.
        /// </summary>
        public string Action { get; }
        /// <summary>
        /// Route values object, typically anonymous, or null when none are needed.
        /// </summary>
        public Object RouteParams { get; }

        /// <summary>
        /// routeParams defaults to null, so callers can omit it for actions that take no route
        /// values.
        /// </summary>
        public MainNavigationControllerAction(string controller, string action, object routeParams = null)
        {
            // The properties are get-only, so these values cannot change after construction.
            this.Controller = controller;
            this.Action = action;
            this.RouteParams = routeParams;
        }
    }

    /// <summary>
    /// Section for received bills and issued advance payments.
    /// </summary>
    public class MainNavigationMaterialBusinessDef : MainNavigationItemDef
    {
        /// <summary>
        /// The tree def goes to the base constructor, and Define reads it back through TreeDef.
        /// </summary>
        public MainNavigationMaterialBusinessDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        /// <summary>
        /// Define the model for this navigation section.
        /// </summary>
        public override MainNavigationItemModel Define()
        {
            // Every item here hides once any granule is active, because these pages belong to the
            // full product, not to granule-limited access.
            var licenses = LicenseHelper.StandardLicences();
            // The parent opens the same page as its first child, but its flag uses PROMETPRE while
            // the children use narrower rights. The parent's flag does not depend on the
            // children's flags, so it can be true while every child flag is false, or the reverse.
            return new MainNavigationItemModel(
                MainNavigationItemId.MaterialBusiness,
                !TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("PROMETPRE"),
                null,
                "ReceivedBills",
                "Create",
                null,
                licenses,
                new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel(
                        MainNavigationItemId.ReceivedBillsCreate,
                        !TreeDef.HasAnyGranule && (TreeDef.AuthInfo.CanAccess("PROMETPREDOK") ||
                                                   TreeDef.AuthInfo.CanAccess("PROMETPREINT") ||
                                                   TreeDef.AuthInfo.CanAccess("PROMETPREZBIR")),
                        null,
                        "ReceivedBills",
                        "Create",
                        null,
                        licenses
                    ),
                    new MainNavigationItemModel(
                        MainNavigationItemId.ReceivedBillsIndex,
                        !TreeDef.HasAnyGranule && (TreeDef.AuthInfo.CanAccess("PROMETPREDOK") ||
                                                   TreeDef.AuthInfo.CanAccess("PROMETPREINT") ||
                                                   TreeDef.AuthInfo.CanAccess("PROMETPREZBIR")),
                        null,
                        "ReceivedBills",
                        "Index",
                        null,
                        licenses
                    ),
                    new MainNavigationItemModel(
                        MainNavigationItemId.AdvancePaymentCreateIssuedAdvancePayment,
                        !TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("PROMETIZDAVANS"),
                        null,
                        "AdvancePayment",
                        "CreateIssuedAdvancePayment",
                        null,
                        licenses
                    ),
                    new MainNavigationItemModel(
                        MainNavigationItemId.ReceivedBillsIssuedAdvancePayments,
                        !TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("PROMETIZDAVANS"),
                        null,
                        "ReceivedBills",
                        "IssuedAdvancePayments",
                        null,
                        licenses
                    )
                }
            );
        }
    }

    /// <summary>
    /// Cash register section: the register itself, the issued bills sum and received cash
    /// documents.
    /// </summary>
    public class MainNavigationCashRegisterDef : MainNavigationItemDef
    {
        public MainNavigationCashRegisterDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        /// <summary>
        /// Define the model for this navigation section.
        /// </summary>
        public override MainNavigationItemModel Define()
        {
            // One list instance is given to the parent and to all of its children.
            var licenses = LicenseHelper.StandardLicences();
            // The parent and the first two children all check PROMETIZDPOS, and the parent opens
            // the same page as the Index child. The last child checks POSZAKLJBLAG instead, so its
            // flag can be true while the parent's is false.
            return new MainNavigationItemModel(
                MainNavigationItemId.CashRegister,
                !TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("PROMETIZDPOS"),
                null,
                "CashRegister",
                "Index",
                null,
                licenses,
                new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel(
                        MainNavigationItemId.CashRegisterIndex,
                        !TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("PROMETIZDPOS"),
                        null,
                        "CashRegister",
                        "Index",
                        null,
                        licenses
                    ),
                    new MainNavigationItemModel(
                        MainNavigationItemId.CashRegisterIssuedBillsSum,
                        !TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("PROMETIZDPOS"),
                        null,
                        "CashRegister",
                        "IssuedBillsSum",
                        null,
                        licenses
                    ),
                    new MainNavigationItemModel(
                        MainNavigationItemId.CashRegisterReceivedCashDocuments,
                        !TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("POSZAKLJBLAG"),
                        null,
                        "CashRegister",
                        "ReceivedCashDocuments",
                        null,
                        licenses
                    )
                }
            );
        }
    }

    /// <summary>
    /// Inventory section, the only section in this file whose items can still be visible while
    /// granules are active.
    /// </summary>
    public class MainNavigationInventoryDef : MainNavigationItemDef
    {
        public MainNavigationInventoryDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        /// <summary>
        /// Define the model for this navigation section.
        /// </summary>
        public override MainNavigationItemModel Define()
        {
            // All three items in this section share this list.
            var licenses = LicenseHelper.StandardLicences();
            // With no granules, access follows the rights alone. With granules active, the
            // inventory granule is required as well.
            var hasAccess = !TreeDef.HasAnyGranule || TreeDef.HasInventoryGranule;

            // For example, with HasAnyGranule true and HasInventoryGranule false, hasAccess is
            // false, so all three flags are false whatever the rights are. With HasAnyGranule
            // false, hasAccess is true and each flag equals CanAccess("PROMETINVENTURA").
            return new MainNavigationItemModel(
                MainNavigationItemId.Inventory,
                hasAccess && TreeDef.AuthInfo.CanAccess("PROMETINVENTURA"),
                null,
                "Inventory",
                "Create",
                null,
                licenses,
                new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel(
                        MainNavigationItemId.InventoryCreate,
                        hasAccess && TreeDef.AuthInfo.CanAccess("PROMETINVENTURA"),
                        null,
                        "Inventory",
                        "Create",
                        null,
                        licenses
                    ),
                    new MainNavigationItemModel(
                        MainNavigationItemId.InventoryIndex,
                        hasAccess && TreeDef.AuthInfo.CanAccess("PROMETINVENTURA"),
                        null,
                        "Inventory",
                        "Index",
                        null,
                        licenses
                    )
                }
            );
        }
    }

    /// <summary>
    /// Fixed-assets item, defined as a single item with no children and offered in two variants.
    /// </summary>
    public class MainNavigationInventoryFixedAssetsDef : MainNavigationItemDef
    {
        public MainNavigationInventoryFixedAssetsDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        /// <summary>
        /// This version passes no licence list, unlike the other items. It depends on the
        /// fixed-assets right, whereas DefineWithGranules depends only on the granule.
        /// </summary>
        public override MainNavigationItemModel Define()
        {
            // Unlike the other sections, this variant does not check granules, so its flag ignores
            // HasAnyGranule.
            return new MainNavigationItemModel(
                MainNavigationItemId.InventoryFixedAssetsCreate,
                TreeDef.AuthInfo.CanAccessInventoryFixedAssets(),
                null,
                "InventoryFixedAssets",
                "Create",
                null);
        }

        /// <summary>
        /// Used when granules are active. It uses a different item id from Define, so the two must
        /// not both be added to one tree.
        /// </summary>
        public MainNavigationItemModel DefineWithGranules()
        {
            // Both variants open InventoryFixedAssets Create, so only the item id and the
            // visibility rule differ between them.
            return new MainNavigationItemModel(
                MainNavigationItemId.InventoryFixedAssets,
                TreeDef.HasInventoryFixedAssetsGranule,
                null,
                "InventoryFixedAssets",
                "Create",
                null);
        }
    }
}
