/*
 * Translates the code fields of a document-type record into a TypeOfDocumentEnum value and, in the
 * other direction, narrows a query of those records to one such value. Each filter arm repeats the
 * condition of the matching branch in GetTypeOfDocument, so the two methods must be changed
 * together. The branch conditions do not overlap, so any field combination maps to at most one
 * type.
 */
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Helpers;

public static class TypeOfDocumentHelper
{
    /// <summary>
    /// Comparisons are exact and case-sensitive, and some types depend only on the first one or two
    /// codes. For example, "F" with "M" is POS whatever the other fields hold, while "F" with type
    /// "X" matches no branch and returns null.
    /// </summary>
    public static TypeOfDocumentEnum? GetTypeOfDocument(string AcSetOf, string AcType, string AcTypeOfDoc, string AcIsDoc, string AcIsInternalMovmnt)
    {
        if (AcSetOf == "F" && AcType == "M") return TypeOfDocumentEnum.POS;
        // Wholesale and ReceivedBills differ only in AcType ("I" versus "P"). Both also need AcTypeOfDoc
        // "M" or "Z" and at least one of the two flags equal to "T". A matching row whose flags
        // are both something other than "T" gets null, not another type.
        if (AcSetOf == "F" && AcType == "I" && (AcTypeOfDoc == "M" || AcTypeOfDoc == "Z") && (AcIsDoc == "T" || AcIsInternalMovmnt == "T")) return TypeOfDocumentEnum.Wholesale;
        if (AcSetOf == "F" && AcType == "P" && (AcTypeOfDoc == "M" || AcTypeOfDoc == "Z") && (AcIsDoc == "T" || AcIsInternalMovmnt == "T")) return TypeOfDocumentEnum.ReceivedBills;
        // Advance payments need AcTypeOfDoc "A", which the two checks above exclude. Here AcType
        // "P" pairs with the issued kind and "I" with the receiving kind, whereas above "P" is
        // ReceivedBills and "I" is Wholesale.
        if (AcSetOf == "F" && AcTypeOfDoc == "A" && AcType == "P") return TypeOfDocumentEnum.IssuedAdvancePayment;
        if (AcSetOf == "F" && AcTypeOfDoc == "A" && AcType == "I") return TypeOfDocumentEnum.ReceivingAdvancePayment;
        if (AcSetOf == "N" && AcType == "P") return TypeOfDocumentEnum.BuyerOrder;
        if (AcSetOf == "N" && AcType == "I") return TypeOfDocumentEnum.SupplierOrder;

        if (AcSetOf == "Y" && AcType == "M" && AcTypeOfDoc == "M") return TypeOfDocumentEnum.Archive;

        if (AcSetOf == "F" && AcType == "E") return TypeOfDocumentEnum.Transfer;
        if (AcSetOf == "F" && AcType == "C") return TypeOfDocumentEnum.PriceChange;
        if (AcSetOf == "F" && AcType == "N") return TypeOfDocumentEnum.Inventory;
        // The remaining sets are identified by AcSetOf alone and accept any AcType and flag
        // values.
        if (AcSetOf == "S") return TypeOfDocumentEnum.TravelOrder;
        if (AcSetOf == "O") return TypeOfDocumentEnum.Wage;
        if (AcSetOf == "L") return TypeOfDocumentEnum.PayOrder;
        if (AcSetOf == "B") return TypeOfDocumentEnum.CashTransaction;
        if (AcSetOf == "D") return TypeOfDocumentEnum.WorkOrder;

        return null;
    }

    public static IQueryable<TPaSetDocType> ApplyTypeOfDocumentFilter(IQueryable<TPaSetDocType> query, TypeOfDocumentEnum? type)
    {
        // A null type applies no filter, and so does a value with no arm below, through the
        // discard arm.
        if (type == null)
            return query;

        // Each arm adds one Where to the given query without running it, so it combines with
        // filters applied before or after.
        return type switch
        {
            TypeOfDocumentEnum.POS =>
                query.Where(x => x.AcSetOf == "F" && x.AcType == "M"),

            TypeOfDocumentEnum.Wholesale =>
                query.Where(x => x.AcSetOf == "F" && x.AcType == "I"
                              && (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z")
                              && (x.AcIsDoc == "T" || x.AcIsInternalMovmnt == "T")),

            TypeOfDocumentEnum.ReceivedBills =>
                query.Where(x => x.AcSetOf == "F" && x.AcType == "P"
                              && (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z")
                              && (x.AcIsDoc == "T" || x.AcIsInternalMovmnt == "T")),

            TypeOfDocumentEnum.IssuedAdvancePayment =>
                query.Where(x => x.AcSetOf == "F" && x.AcTypeOfDoc == "A" && x.AcType == "P"),

            TypeOfDocumentEnum.ReceivingAdvancePayment =>
                query.Where(x => x.AcSetOf == "F" && x.AcTypeOfDoc == "A" && x.AcType == "I"),

            TypeOfDocumentEnum.BuyerOrder =>
                query.Where(x => x.AcSetOf == "N" && x.AcType == "P"),

            TypeOfDocumentEnum.SupplierOrder =>
                query.Where(x => x.AcSetOf == "N" && x.AcType == "I"),

            TypeOfDocumentEnum.Archive =>
                query.Where(x => x.AcSetOf == "Y" && x.AcType == "M" && x.AcTypeOfDoc == "M"),

            TypeOfDocumentEnum.Transfer =>
                query.Where(x => x.AcSetOf == "F" && x.AcType == "E"),

            TypeOfDocumentEnum.PriceChange =>
                query.Where(x => x.AcSetOf == "F" && x.AcType == "C"),

            TypeOfDocumentEnum.Inventory =>
                query.Where(x => x.AcSetOf == "F" && x.AcType == "N"),

            TypeOfDocumentEnum.TravelOrder =>
                query.Where(x => x.AcSetOf == "S"),

            TypeOfDocumentEnum.Wage =>
                query.Where(x => x.AcSetOf == "O"),

            TypeOfDocumentEnum.PayOrder =>
                query.Where(x => x.AcSetOf == "L"),

            TypeOfDocumentEnum.CashTransaction =>
                query.Where(x => x.AcSetOf == "B"),

            TypeOfDocumentEnum.WorkOrder =>
                query.Where(x => x.AcSetOf == "D"),

            _ => query
        };
    }
}
