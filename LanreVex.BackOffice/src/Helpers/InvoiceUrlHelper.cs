/*
 * Builds the URL of the page that opens a document, choosing controller and action from its
 * document type and passing acKey as a route value. The RequestContext overload wraps the context
 * in a new UrlHelper and forwards to the same mapping, so both overloads give the same result for
 * the same input.
 */
using System;
using SELTATIX.Contracts.Enums;
using System.Web.Mvc;
using System.Web.Routing;

namespace LanreVex.BackOffice.Helpers
{
    public static class InvoiceUrlHelper
    {
        /// <summary>
        /// A new UrlHelper is built on each call, so URLs are generated from this request's route
        /// data.
        /// </summary>
        public static string GenerateInvoiceUrl(this RequestContext context, TypeOfDocument? typeOfDocument, string acKey)
        {
            return new UrlHelper(context).GenerateInvoiceUrl(typeOfDocument, acKey);
        }

        /// <summary>
        /// Returns the edit or view URL for a document type, or null when the type is null or has
        /// no page. Callers must handle null.
        /// </summary>
        public static string GenerateInvoiceUrl(this UrlHelper urlHelper, TypeOfDocument? typeOfDocument, string acKey)
        {
            if (typeOfDocument.HasValue)
            {
                switch (typeOfDocument.Value)
                {
                    case TypeOfDocument.POS:
                        // POS documents open the cash register Index page rather than an edit
                        // action.
                        return urlHelper.Action("Index", "CashRegister", new { acKey });
                    case TypeOfDocument.Wholesale:
                        return urlHelper.Action("Edit", "Wholesale", new { acKey });
                    case TypeOfDocument.ReceivedBills:
                        return urlHelper.Action("Edit", "ReceivedBills", new { acKey });
                    // Both advance payment types go to one controller and differ only by action.
                    case TypeOfDocument.IssuedAdvancePayment:
                        return urlHelper.Action("EditIssuedAdvancePayment", "AdvancePayment", new { acKey });
                    case TypeOfDocument.ReceivingAdvancePayment:
                        return urlHelper.Action("EditReceivingAdvancePayment", "AdvancePayment", new { acKey });
                    case TypeOfDocument.BuyerOrder:
                        return urlHelper.Action("EditBuyerOrder", "Order", new { acKey });
                    case TypeOfDocument.SupplierOrder:
                        return urlHelper.Action("EditSupplierOrder", "Order", new { acKey });
                    // Assembly issues and manufacturing documents share the generic Documents
                    // editor.
                    case TypeOfDocument.AssemblyIssues:
                    case TypeOfDocument.Manufacturing:
                        return urlHelper.Action("Edit", "Documents", new { acKey });
                }
            }
            // Reached for a null type and for any enum value without a case, since the switch has
            // no default.
            return null;
        }
    }
}
