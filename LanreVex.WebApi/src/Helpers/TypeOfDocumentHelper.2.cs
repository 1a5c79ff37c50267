/*
 * Maps a set of single-letter document codes to a TypeOfDocumentEnum value, returning null when no
 * rule matches. Branches are checked in order and the first match wins, so where rules overlap,
 * moving one changes the result.
 */
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.WebApi.Helpers;

public static class TypeOfDocumentHelper
{
    /// <summary>
    /// Comparisons are exact and case-sensitive, so "f" never matches "F", and a null argument just
    /// fails to match. For example, "F", "I", "M" with neither flag set to "T" fails the output
    /// rule. It is then not a correction, which needs "A", and not an invoice, so the result is
    /// null.
    /// </summary>
    public static TypeOfDocumentEnum? GetTypeOfDocument(string AcSetOf, string AcType, string AcTypeOfDoc, string AcIsDoc, string AcIsInternalMovmnt)
    {
        // Set "F" with type "M" is taken as a production input before any type-of-document check.
        // Set codes S, O, L, B and D further down map whatever the other arguments are.
        if (AcSetOf == "F" && AcType == "M")
            return TypeOfDocumentEnum.ProductionInput;
        else if (AcSetOf == "F" && AcType == "I" && (AcTypeOfDoc == "M" || AcTypeOfDoc == "Z") && (AcIsDoc == "T" || AcIsInternalMovmnt == "T"))
            return TypeOfDocumentEnum.ProductionOutput;
        else if (AcSetOf == "F" && AcType == "P" && (AcTypeOfDoc == "M" || AcTypeOfDoc == "Z") && (AcIsDoc == "T" || AcIsInternalMovmnt == "T"))
            return TypeOfDocumentEnum.ProductionCancelOutput;
        else if (AcSetOf == "F" && AcTypeOfDoc == "A" && AcType == "P")
            return TypeOfDocumentEnum.ProductionInputCorrection;
        else if (AcSetOf == "F" && AcTypeOfDoc == "A" && AcType == "I")
            return TypeOfDocumentEnum.ProductionOutputCorrection;
        else if (AcSetOf == "N" && AcType == "P")
            return TypeOfDocumentEnum.DeliveryInput;
        else if (AcSetOf == "N" && AcType == "I")
            return TypeOfDocumentEnum.DeliveryOutput;
        else if (AcSetOf == "Y" && AcType == "M" && AcTypeOfDoc == "M")
            return TypeOfDocumentEnum.AccountingTransaction;
        else if (AcSetOf == "F" && AcType == "E")
            return TypeOfDocumentEnum.IncomingInvoice;
        else if (AcSetOf == "F" && AcType == "C")
            return TypeOfDocumentEnum.OutputInvoice;
        else if (AcSetOf == "F" && AcType == "N")
            return TypeOfDocumentEnum.CreditInvoice;
        else if (AcSetOf == "S")
            return TypeOfDocumentEnum.ProductionOrder;
        else if (AcSetOf == "O") //	Office workflow
            return TypeOfDocumentEnum.OfficeWorkflow;
        else if (AcSetOf == "L") //	Log
            return TypeOfDocumentEnum.Log;
        else if (AcSetOf == "B") //Budget entry
            return TypeOfDocumentEnum.BudgetEntry;
        else if (AcSetOf == "D") //	Receptdebitering
            return TypeOfDocumentEnum.ReceiptDebit;
        else
            return null;
    }
}
