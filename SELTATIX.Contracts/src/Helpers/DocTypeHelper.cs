/*
 * Classifies a document from its code fields into a TypeOfDocument, or returns null when no rule
 * matches. GetTypeOfDocument tests a chain of rules in a fixed order and returns on the first
 * match.
 */
using SELTATIX.Contracts.Enums;

namespace SELTATIX.Contracts.Helpers
{
    public static class DocTypeHelper
    {
        /// <summary>
        /// Comparisons are exact and case-sensitive, and a null argument simply fails to match.
        /// Sixteen of the enum's members can be returned.
        /// </summary>
        public static TypeOfDocument? GetTypeOfDocument(string AcSetOf, string AcType, string AcTypeOfDoc, string AcIsDoc, string AcIsInternalMovmnt)
        {
            if (AcSetOf == "F" && AcType == "M")
            {
                // F with M wins before any other field is read, so AcTypeOfDoc and the two flags
                // do not matter for POS.
                return TypeOfDocument.POS;
            }
            else if (AcSetOf == "F" && AcType == "I" && (AcTypeOfDoc == "M" || AcTypeOfDoc == "Z") && (AcIsDoc == "T" || AcIsInternalMovmnt == "T"))
            {
                return TypeOfDocument.Wholesale;
            }
            else if (AcSetOf == "F" && AcType == "P" && (AcTypeOfDoc == "M" || AcTypeOfDoc == "Z") && (AcIsDoc == "T" || AcIsInternalMovmnt == "T"))
            {
                return TypeOfDocument.ReceivedBills;
            }
            else if (AcSetOf == "F" && AcTypeOfDoc == "A" && AcType == "P")
            {
                return TypeOfDocument.IssuedAdvancePayment;
            }
            else if (AcSetOf == "F" && AcTypeOfDoc == "A" && AcType == "I")
            {
                return TypeOfDocument.ReceivingAdvancePayment;
            }
            else if (AcSetOf == "N" && AcType == "P")
            {
                return TypeOfDocument.BuyerOrder;
            }
            else if (AcSetOf == "N" && AcType == "I")
            {
                return TypeOfDocument.SupplierOrder;
            }
            else if (AcSetOf == "Y" && AcType == "M" && AcTypeOfDoc == "M")
            {
                return TypeOfDocument.Archive;
            }
            else if (AcSetOf == "F" && AcType == "E")
            {
                return TypeOfDocument.Transfer;
            }
            else if (AcSetOf == "F" && AcType == "C")
            {
                return TypeOfDocument.PriceChange;
            }
            else if (AcSetOf == "F" && AcType == "N")
            {
                return TypeOfDocument.Inventory;
            }
            else if (AcSetOf == "S")
            {
                // From this rule on only AcSetOf is tested, so the other four fields are ignored.
                return TypeOfDocument.TravelOrder;
            }
            else if (AcSetOf == "O")
            {
                return TypeOfDocument.Wage;
            }
            else if (AcSetOf == "L")
            {
                return TypeOfDocument.PayOrder;
            }
            else if (AcSetOf == "B")
            {
                return TypeOfDocument.CashTransaction;
            }
            else if (AcSetOf == "D")
            {
                return TypeOfDocument.WorkOrder;
            }

            // Example: F, I, M with both flags other than T fails the Wholesale rule and every
            // later one, so null is returned.
            return null;
        }
    }
}
