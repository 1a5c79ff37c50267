/*
 * Builds the Money section of the navigation tree: a top entry plus four children, namely an
 * accounting statement group, fixed assets, the inventory fixed-assets entry and a payment
 * transactions group. Define computes one top-level gate from the granule flag and four
 * permissions, then passes it with the standard licence list into two private helpers that build
 * the groups. The fixed-assets entry and both groups start from that gate. It reads flags that
 * MainNavigationTreeDef.Define sets before it calls the section definitions, so it must not run
 * before those flags are filled.
 */
using LanreVex.BackOffice.Enums;
using static LanreVex.BackOffice.Enums.LicenseTypes;
using LanreVex.BackOffice.Models;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// Money menu. The top entry is granted when no granule is active and at least one of four
    /// DENARBLG* permissions is held.
    /// </summary>
    public class MainNavigationMoneyDef : MainNavigationItemDef
    {
        public MainNavigationMoneyDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        /// <summary>
        /// Example: with no granule and only DENARBLGIZD held, canAccessTop is true. With any
        /// granule active, it is false whatever permissions are held.
        /// </summary>
        public override MainNavigationItemModel Define()
        {
            // Every child below also receives canAccessTop, so a denied top entry forces all of
            // its children to be denied as well.
            var canAccessTop =
                !TreeDef.HasAnyGranule &&
                (
                    TreeDef.AuthInfo.CanAccess("DENARBLG") ||
                    TreeDef.AuthInfo.CanAccess("DENARBLGIZD") ||
                    TreeDef.AuthInfo.CanAccess("DENARBLGOBR") ||
                    TreeDef.AuthInfo.CanAccess("DENARBLGPRE")
                );

            // This list object is passed to the top entry, the fixed-assets entry and both group
            // helpers; the inventory fixed-assets entry gets its licences from its own definition.
            var licences = LicenseHelper.StandardLicences();

            // The top entry links to PayOrders/Index, the same target as the PayOrders child of
            // the payment group. The inventory fixed-assets child is built by a separate
            // definition and is not passed canAccessTop here. Child order here is the order the
            // menu shows.
            var moneyNav = new MainNavigationItemModel
            (
                    MainNavigationItemId.Money,
                    canAccessTop,
                    null,
                    "PayOrders",
                    "Index",
                    null,
                    licences,
                    new List<MainNavigationItemModel>
                    {
                        GetAccountingStatementItem(licences, canAccessTop),
                        new MainNavigationItemModel
                        (
                            MainNavigationItemId.FixedAssetsIndex,
                            canAccessTop &&
                            !TreeDef.HasAnyGranule &&
                            TreeDef.AuthInfo.CanAccess("SIF"),
                            null,
                            "FixedAssets",
                            "Index",
                            null,
                            licences,
                            null
                        ),
                        new MainNavigationInventoryFixedAssetsDef(TreeDef).Define(),
                        GetPaymentTransactionsItem(licences, canAccessTop)
                    }
            );

            return moneyNav;
        }

        /// <summary>
        /// Accounting statement group. Each child has its own DENAROBRAC* permission, and the group
        /// is granted if any child is granted.
        /// </summary>
        private MainNavigationItemModel GetAccountingStatementItem(
            List<LicenseType> licences,
            bool canAccessTop)
        {
            // canAccessTop already requires that no granule is active, so the repeated check
            // changes nothing, and the permission alone decides. Example: with canAccessTop true
            // and only DENAROBRACKONTOK held, account is the only true flag.
            var ostavke = canAccessTop &&
                !TreeDef.HasAnyGranule &&
                TreeDef.AuthInfo.CanAccess("DENAROBRACODPPOST");

            // Debt structures use their own permission, independent of the outstanding-items one.
            var structures = canAccessTop &&
                !TreeDef.HasAnyGranule &&
                TreeDef.AuthInfo.CanAccess("DENAROBRACSTRODPPOST");

            var account = canAccessTop &&
                 !TreeDef.HasAnyGranule &&
                 TreeDef.AuthInfo.CanAccess("DENAROBRACKONTOK");

            var balance = canAccessTop &&
                 !TreeDef.HasAnyGranule &&
                 TreeDef.AuthInfo.CanAccess("DENAROBRACBILANCA");

            // If no child is granted, controller and action stay empty; the group is then not
            // granted either, so the empty link is not used.
            var controller = string.Empty;
            var controllerAction = string.Empty;

            // The first granted child, in the order outstanding items, debt structures, account
            // card, balance, becomes the group's landing page.
            if (ostavke)
            {
                controller = "OutstandingItems";
                controllerAction = "Index";
            }
            else if (structures)
            {
                // Example: with structures and balance granted but ostavke not, this branch wins,
                // and the group links to DebtStructures/Index even though balance is also granted.
                controller = "DebtStructures";
                controllerAction = "Index";
            }
            else if (account)
            {
                // Reached only when neither outstanding items nor debt structures is granted.
                controller = "AccountCard";
                controllerAction = "Index";
            }
            else if (balance)
            {
                // The balance child opens Reports/Balances, but the group falls back to
                // Reports/Index when only the balance child is granted.
                controller = "Reports";
                controllerAction = "Index";
            }

            // The group is granted as the OR of the four child flags. Every flag includes
            // canAccessTop, so the group cannot be granted while the top entry is denied. Except
            // in the balance-only case, a granted group links to a granted child's page.
            return new MainNavigationItemModel
            (
                MainNavigationItemId.AccountingStatementTop,
                ostavke || structures || account || balance,
                null,
                controller,
                controllerAction,
                null,
                licences,
                new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel
                    (
                        MainNavigationItemId.OutstandingItemsIndex,
                        ostavke,
                        null,
                        "OutstandingItems",
                        "Index",
                        null,
                        licences,
                        null
                    ),
                    new MainNavigationItemModel
                    (
                        MainNavigationItemId.DebtStructuresIndex,
                        structures,
                        null,
                        "DebtStructures",
                        "Index",
                        null,
                        licences,
                        null
                    ),
                    new MainNavigationItemModel
                    (
                        MainNavigationItemId.AccountCardIndex,
                        account,
                        null,
                        "AccountCard",
                        "Index",
                        null,
                        licences,
                        null
                    ),
                    new MainNavigationItemModel
                    (
                        MainNavigationItemId.ReportsBalances,
                        balance,
                        null,
                        "Reports",
                        "Balances",
                        null,
                        licences,
                        null
                    )
                }
            );
        }

        /// <summary>
        /// Payment transactions group. The group and all three children share one condition, with
        /// no extra permission per child.
        /// </summary>
        private MainNavigationItemModel GetPaymentTransactionsItem(
            List<LicenseType> licences,
            bool canAccessTop)
        {
            // Because canAccessTop already contains the no-granule test, canAccessPayments is
            // equal to canAccessTop.
            var canAccessPayments = canAccessTop && !TreeDef.HasAnyGranule;

            // The group's own link reuses OutstandingItems/Index, which is not one of its three
            // children; its grant does not test DENAROBRACODPPOST, the permission that gates the
            // outstanding-items entry in the accounting group.
            return new MainNavigationItemModel
            (
                MainNavigationItemId.PaymentTransactions,
                canAccessPayments,
                null,
                "OutstandingItems",
                "Index",
                null,
                licences,
                new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel
                    (
                        MainNavigationItemId.PayOrdersIndex,
                        canAccessPayments,
                        null,
                        "PayOrders",
                        "Index",
                        null,
                        licences,
                        null
                    ),
                    new MainNavigationItemModel
                    (
                        MainNavigationItemId.CashTransactionsIndex,
                        canAccessPayments,
                        null,
                        "CashTransactions",
                        "Index",
                        null,
                        licences,
                        null
                    ),
                    new MainNavigationItemModel
                    (
                        MainNavigationItemId.ImportBankStatementsIndex,
                        canAccessPayments,
                        null,
                        "ImportBankStatements",
                        "Index",
                        null,
                        licences,
                        null
                    )
                }
            );
        }
    }
}
