/*
 * Classifies a document from its code fields into a TypeOfDocument and returns null when no rule
 * matches. The rules are checked from top to bottom, and the first match wins.
 */
using SELTATIX.Contracts.Enums;
using System;

namespace SELTATIX.Contracts.Helpers
{
    public static class DocTypeHelper
    {
        /// <summary>
        /// Comparisons are exact, case-sensitive string equality, so "f" or a null field never
        /// matches "F". Example: (F, I, M, F, T) is Wholesale through the internal-movement flag;
        /// if neither flag is "T", nothing matches and the result is null.
        /// </summary>
        public static TypeOfDocument? GetTypeOfDocument(String AcSetOf, String AcType, String AcTypeOfDoc, string AcIsDoc, String AcIsInternalMovmnt)
        {
            // AcType "M" under set F is POS whatever the other three fields hold.
            if (AcSetOf == "F"
                && AcType == "M")
            {
                return TypeOfDocument.POS;
            }

            if (AcSetOf == "F"
                && AcType == "I"
                && (AcTypeOfDoc == "M"
                    || AcTypeOfDoc == "Z")
                && (AcIsDoc == "T"
                    || AcIsInternalMovmnt == "T"))
            {
                return TypeOfDocument.Wholesale;
            }

            if (AcSetOf == "F"
                && AcType == "P"
                && (AcTypeOfDoc == "M"
                    || AcTypeOfDoc == "Z")
                && (AcIsDoc == "T"
                    || AcIsInternalMovmnt == "T"))
            {
                return TypeOfDocument.ReceivedBills;
            }

            // Advance payments need AcTypeOfDoc "A", which the two rules above never accept, so
            // the order between these groups does not change the result.
            if (AcSetOf == "F"
                && AcTypeOfDoc == "A"
                && AcType == "P")
            {
                return TypeOfDocument.IssuedAdvancePayment;
            }

            if (AcSetOf == "F"
                && AcTypeOfDoc == "A"
                && AcType == "I")
            {
                return TypeOfDocument.ReceivingAdvancePayment;
            }

            if (AcSetOf == "N"
                && AcType == "P")
            {
                return TypeOfDocument.BuyerOrder;
            }

            if (AcSetOf == "N"
                && AcType == "I")
            {
                return TypeOfDocument.SupplierOrder;
            }

            // Set Y counts only when both AcType and AcTypeOfDoc are "M"; every other Y
            // combination returns null.
            if (AcSetOf == "Y"
                && AcType == "M"
                && AcTypeOfDoc == "M")
            {
                return TypeOfDocument.Archive;
            }

            if (AcSetOf == "F"
                && AcType == "E")
            {
                return TypeOfDocument.Transfer;
            }

            if (AcSetOf == "F"
                && AcType == "C")
            {
                return TypeOfDocument.PriceChange;
            }

            if (AcSetOf == "F"
                && AcType == "N")
            {
                return TypeOfDocument.Inventory;
            }

            // From here on only AcSetOf decides; sets S, O, L, B and D ignore the other fields.
            if (AcSetOf == "S")
            {
                return TypeOfDocument.TravelOrder;
            }

            if (AcSetOf == "O")
            {
                return TypeOfDocument.Wage;
            }

            if (AcSetOf == "L")
            {
                return TypeOfDocument.PayOrder;
            }

            if (AcSetOf == "B")
            {
                return TypeOfDocument.CashTransaction;
            }

            if (AcSetOf == "D")
            {
                return TypeOfDocument.WorkOrder;
            }
            return null;
        }
    }
}
