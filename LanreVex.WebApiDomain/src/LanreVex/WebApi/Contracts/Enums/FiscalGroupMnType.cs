/*
 * Lists fiscal payment group names and chooses a group list by document type code.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class FiscalGroupMnType
{
    public const string Banknote = "BANKNOTE";               // Gotovina
    public const string Card = "CARD";                       // Kartica
    public const string BusinessCard = "BUSINESSCARD";       // Poslovna kartica
    public const string Svoucher = "SVOUCHER";               // Poklon bon
    public const string Company = "COMPANY";                 // Robni kredit
    public const string Order = "ORDER";                     // Nalog za plaćanje
    public const string Advance = "ADVANCE";                 // Predujam
    public const string Account = "ACCOUNT";                 // Virman
    public const string Factoring = "FACTORING";             // Faktoring
    public const string Other = "OTHER";                     // Ostalo
    public const string OtherCash = "OTHER-CASH";            // Ostalo - gotovinsko
    /// <summary>
    /// Order sits in both lists, so retail and wholesale documents both offer it.
    /// </summary>
    public static List<string> CashGroupTypes = new List<string> { Banknote, Card, Order, OtherCash };
    public static List<string> NonCashGroupTypes = new List<string> { BusinessCard, Svoucher, Company, Order, Advance, Account, Factoring, Other };

    /// <summary>
    /// Retail ("M") gets CashGroupTypes and Wholesale ("I") gets NonCashGroupTypes; any other code,
    /// null included, gets a new empty list. The named lists are returned as the shared static
    /// instances, so edits by a caller persist into later calls.
    /// </summary>
    public static List<string> GetGroupTypesByDocType(string docType)
    {
        if (docType == DocumentTypeAcType.Retail)
            return CashGroupTypes;
        if (docType == DocumentTypeAcType.Wholesale)
            return NonCashGroupTypes;
        return new List<string>();
    }
}
