/*
 * Builds the reports section of the main menu and its three children (stock, issued-invoice print,
 * packaging) from the tree definition's granule flags and access rights. The section's own
 * visibility is the OR of every condition the children check, so it shows exactly when at least
 * one child would. For example, a user holding only PROMETZAL sees both the stock and the
 * invoice-print children. The section link always opens the stock report, whichever child is
 * granted.
 */
using LanreVex.BackOffice.Models;
using System.Collections.Generic;


namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// Builds the reports section; it only ever appears when no granule is purchased.
    /// </summary>
    public class MainNavigationReportsDef : MainNavigationItemDef
    {
        public MainNavigationReportsDef(MainNavigationTreeDef treeDef): base(treeDef)
        {
        }

        /// <summary>
        /// Besides TreeDef, visibility also reads CurrentUser.Localization, so the same rights can
        /// give a different menu under another localization.
        /// </summary>
        public override MainNavigationItemModel Define()
        {
            // Plain standard licence list, without the WT addition used by the human-resources
            // section; it goes to the section and to the invoice-print and packaging children.
            var licences = LicenseHelper.StandardLicences();

            // The section shows if any report right is held; the packaging right counts only under
            // Slovenian localization, matching the packaging child below.
            return new MainNavigationItemModel(Enums.MainNavigationItemId.Reports, !TreeDef.HasAnyGranule && (TreeDef.AuthInfo.CanAccess("DENARPOROCILA") ||
                TreeDef.AuthInfo.CanAccess("PROMETZAL") ||
                TreeDef.AuthInfo.CanAccess("PROMETOBRIZDRAC") ||
                TreeDef.AuthInfo.CanAccess("DENAROBRACODPPOST") || TreeDef.AuthInfo.CanAccess("DENAROBRACSTRODPPOST") || TreeDef.AuthInfo.CanAccess("DENAROBRACKONTOK") ||TreeDef.AuthInfo.CanAccess("DENAROBRACBILANCA") || (TreeDef.AuthInfo.CanAccess("PROMETOBRIZDEMBAL") && CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.SI))
                , null,  Controllers.Reports, Actions.Reports.STOCKS, null, licences,
                new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel(Enums.MainNavigationItemId.ReportsStock, !TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("PROMETZAL"), null, Controllers.Reports, Actions.Reports.STOCKS, null, null, null),

                    new MainNavigationItemModel(Enums.MainNavigationItemId.ReportsIssuedInvoicesPrint, !TreeDef.HasAnyGranule && (TreeDef.AuthInfo.CanAccess("DENARPOROCILA") || TreeDef.AuthInfo.CanAccess("PROMETZAL") ||
                TreeDef.AuthInfo.CanAccess("PROMETOBRIZDRAC") || TreeDef.AuthInfo.CanAccess("DENAROBRACODPPOST") || TreeDef.AuthInfo.CanAccess("DENAROBRACSTRODPPOST") || TreeDef.AuthInfo.CanAccess("DENAROBRACKONTOK") || TreeDef.AuthInfo.CanAccess("DENAROBRACBILANCA")), null, Controllers.Reports, Actions.Reports.ISSUED_INVOICE_PRINT, null, licences, null),

                    new MainNavigationItemModel(Enums.MainNavigationItemId.ReportsPackaging, !TreeDef.HasAnyGranule && (TreeDef.AuthInfo.CanAccess("PROMETOBRIZDEMBAL")  && CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.SI), null, Controllers.Reports, Actions.Reports.PACKAGING, null, licences, null)

                });


        }
    }
}
