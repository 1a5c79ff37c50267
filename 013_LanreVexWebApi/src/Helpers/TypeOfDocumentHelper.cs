using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Helpers;

/// <summary>
/// Maps the raw code columns of a document record to a document type, and turns a document type
/// back into the same conditions for database filtering.
/// </summary>
public static class TypeOfDocumentHelper
{
    /// <summary>
    /// Rules are checked top to bottom and the first match wins. Null is returned when no rule
    /// matches, including when a code is null. Comparisons are exact and case-sensitive, so "f"
    /// never matches "F".
    /// </summary>
    public static TypeOfDocumentEnum? GetTypeOfDocument(string AcSetOf, string AcType, string AcTypeOfDoc, string AcIsDoc, string AcIsInternalMovmnt)
    {
        if (AcSetOf == "F" && AcType == "M") return TypeOfDocumentEnum.Inbox;
        // Outbox and OutboxCase differ only in AcType ("I" versus "P"). Both also need AcTypeOfDoc
        // "M" or "Z" and at least one of the two flags equal to "T". A matching row whose flags
        // are both something other than "T" gets null, not another type.
        if (AcSetOf == "F" && AcType == "I" && (AcTypeOfDoc == "M" || AcTypeOfDoc == "Z") && (AcIsDoc == "T" || AcIsInternalMovmnt == "T")) return TypeOfDocumentEnum.Outbox;
        if (AcSetOf == "F" && AcType == "P" && (AcTypeOfDoc == "M" || AcTypeOfDoc == "Z") && (AcIsDoc == "T" || AcIsInternalMovmnt == "T")) return TypeOfDocumentEnum.OutboxCase;
        if (AcSetOf == "F" && AcTypeOfDoc == "A" && AcType == "P") return TypeOfDocumentEnum.Contract;
        if (AcSetOf == "F" && AcTypeOfDoc == "A" && AcType == "I") return TypeOfDocumentEnum.ContractEx;
        if (AcSetOf == "N" && AcType == "P") return TypeOfDocumentEnum.Nsd;
        if (AcSetOf == "N" && AcType == "I") return TypeOfDocumentEnum.NsdEx;

        if (AcSetOf == "Y" && AcType == "M" && AcTypeOfDoc == "M") return TypeOfDocumentEnum.MinInbox;

        if (AcSetOf == "F" && AcType == "E") return TypeOfDocumentEnum.Order;
        if (AcSetOf == "F" && AcType == "C") return TypeOfDocumentEnum.LegalReview;
        if (AcSetOf == "F" && AcType == "N") return TypeOfDocumentEnum.CivilReview;
        if (AcSetOf == "S") return TypeOfDocumentEnum.Protocol;
        if (AcSetOf == "O") return TypeOfDocumentEnum.Report;
        if (AcSetOf == "L") return TypeOfDocumentEnum.Certificate;
        if (AcSetOf == "B") return TypeOfDocumentEnum.BlankDocument;
        if (AcSetOf == "D") return TypeOfDocumentEnum.Statistics;

        return null;
    }

    /// <summary>
    /// Each case must repeat the condition of the matching rule in GetTypeOfDocument, so that
    /// filtering by a type returns exactly the rows classified as that type; change both together.
    /// A null type, or an enum value without a case, leaves the query unfiltered.
    /// </summary>
    public static IQueryable<TPaSetDocType> ApplyTypeOfDocumentFilter(IQueryable<TPaSetDocType> query, TypeOfDocumentEnum? type)
    {
        if (type == null)
            return query;

        // When the query runs against a database, these string comparisons follow the database
        // collation. That collation may be case-insensitive, unlike the == checks in
        // GetTypeOfDocument.
        return type switch
        {
            TypeOfDocumentEnum.Inbox =>
                query.Where(x => x.AcSetOf == "F" && x.AcType == "M"),

            TypeOfDocumentEnum.Outbox =>
                query.Where(x => x.AcSetOf == "F" && x.AcType == "I"
                              && (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z")
                              && (x.AcIsDoc == "T" || x.AcIsInternalMovmnt == "T")),

            TypeOfDocumentEnum.OutboxCase =>
                query.Where(x => x.AcSetOf == "F" && x.AcType == "P"
                              && (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z")
                              && (x.AcIsDoc == "T" || x.AcIsInternalMovmnt == "T")),

            TypeOfDocumentEnum.Contract =>
                query.Where(x => x.AcSetOf == "F" && x.AcTypeOfDoc == "A" && x.AcType == "P"),

            TypeOfDocumentEnum.ContractEx =>
                query.Where(x => x.AcSetOf == "F" && x.AcTypeOfDoc == "A" && x.AcType == "I"),

            TypeOfDocumentEnum.Nsd =>
                query.Where(x => x.AcSetOf == "N" && x.AcType == "P"),

            TypeOfDocumentEnum.NsdEx =>
                query.Where(x => x.AcSetOf == "N" && x.AcType == "I"),

            TypeOfDocumentEnum.MinInbox =>
                query.Where(x => x.AcSetOf == "Y" && x.AcType == "M" && x.AcTypeOfDoc == "M"),

            TypeOfDocumentEnum.Order =>
                query.Where(x => x.AcSetOf == "F" && x.AcType == "E"),

            TypeOfDocumentEnum.LegalReview =>
                query.Where(x => x.AcSetOf == "F" && x.AcType == "C"),

            TypeOfDocumentEnum.CivilReview =>
                query.Where(x => x.AcSetOf == "F" && x.AcType == "N"),

            TypeOfDocumentEnum.Protocol =>
                query.Where(x => x.AcSetOf == "S"),

            TypeOfDocumentEnum.Report =>
                query.Where(x => x.AcSetOf == "O"),

            TypeOfDocumentEnum.Certificate =>
                query.Where(x => x.AcSetOf == "L"),

            TypeOfDocumentEnum.BlankDocument =>
                query.Where(x => x.AcSetOf == "B"),

            TypeOfDocumentEnum.Statistics =>
                query.Where(x => x.AcSetOf == "D"),

            _ => query
        };
    }
}
