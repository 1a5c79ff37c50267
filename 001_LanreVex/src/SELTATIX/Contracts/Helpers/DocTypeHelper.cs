using System;
using SELTATIX.Contracts.Enums;

namespace SELTATIX.Contracts.Helpers
{
    /// <summary>
    /// Maps raw document-type flag values to a TypeOfDocument category.
    /// </summary>
    public static class DocTypeHelper
    {
        /// <summary>
        /// Gets the type of document according to set of item,
        /// doc type, is doc flag and is internal move flag
        /// </summary>
        /// <param name="AcSetOf">Set of</param>
        /// <param name="AcType">Doc type - I, P, M, Z ...</param>
        /// <param name="AcTypeOfDoc">Type - U, A ...</param>
        /// <param name="AcIsDoc">Is document</param>
        /// <param name="AcIsInternalMovmnt">Is internal move</param>
        public static TypeOfDocument? GetTypeOfDocument(string AcSetOf,
                                                        string AcType,
                                                        string AcTypeOfDoc,
                                                        string AcIsDoc,
                                                        string AcIsInternalMovmnt)
        {
            // Checks run in order and the first match wins. Comparisons are case-sensitive and
            // exact, so "f" or " F" never match. A null argument simply fails to match.
            if (AcSetOf == "F" && AcType == "M") // POS
            {
                return TypeOfDocument.POS;
            }
            // Wholesale needs AcIsDoc or AcIsInternalMovmnt to be "T". Without either flag the
            // call falls through and can return null.
            if (AcSetOf == "F" && AcType == "I" && (AcTypeOfDoc == "M" || AcTypeOfDoc == "Z") &&
                (AcIsDoc == "T" || AcIsInternalMovmnt == "T")) // Veleprodaja
            {
                return TypeOfDocument.Wholesale;
            }
            // Same flag rule as the wholesale check, but for AcType "P".
            if (AcSetOf == "F" && AcType == "P" && (AcTypeOfDoc == "M" || AcTypeOfDoc == "Z") &&
                (AcIsDoc == "T" || AcIsInternalMovmnt == "T")) // Primljeni računi
            {
                return TypeOfDocument.ReceivedBills;
            }
            // For set "F" with AcType "M", the POS check above already returned, so this only sees
            // the "P" and "I" types.
            if (AcSetOf == "F" && AcTypeOfDoc == "A" && AcType == "P") // Izdana akontacija
            {
                return TypeOfDocument.IssuedAdvancePayment;
            }
            if (AcSetOf == "F" && AcTypeOfDoc == "A" && AcType == "I") // Primljena akontacija
            {
                return TypeOfDocument.ReceivingAdvancePayment;
            }
            if (AcSetOf == "N" && AcType == "P") // Kupovne narudžbe
            {
                return TypeOfDocument.BuyerOrder;
            }
            if (AcSetOf == "N" && AcType == "I") // Dobavljačevevi orderi
            {
                return TypeOfDocument.SupplierOrder;
            }
            // Set "Y" needs both AcType and AcTypeOfDoc to be "M".
            if (AcSetOf == "Y" && AcType == "M" && AcTypeOfDoc == "M") // Dokumenti
            {
                return TypeOfDocument.Documents;
            }

            // No rule matched. Callers must handle a null result.
            return null;
        }

    }
}
