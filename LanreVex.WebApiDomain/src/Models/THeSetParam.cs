/*
 * Holds one row of settings as a flat set of auto-properties with no methods, so reading and
 * assigning values is all the class does. Nearly every setting is a nullable string, with a few
 * nullable dates, decimals, doubles and ints, so an unset setting reads as null rather than as a
 * default. Large blocks of Field properties follow one repeated layout per letter group, and no
 * property refers to another. Only AcKey, AnQid, AnTypeOfPrice and AbReadLockActive are declared
 * non-nullable.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

/// <summary>
/// AcKey is declared as a non-nullable string but initialised with null!, which only silences the
/// compiler's nullable warning, so a new instance still holds null there until a value is assigned.
/// </summary>
public class THeSetParam
{
    // Základní klíč
    public string AcKey { get; set; } = null!;

    /// <summary>
    /// The four AcNbreport strings form a two by two set, Obl and Dem each with a Net and a Rest
    /// variant; each is set and read on its own, and any of them may be null.
    /// </summary>
    public string? AcNbreportOblNet { get; set; }

    public string? AcNbreportOblRest { get; set; }

    public string? AcNbreportDemNet { get; set; }

    public string? AcNbreportDemRest { get; set; }

    public string? AcSubjSaleMethod { get; set; }

    public string? AcSubjSuppSaleMethod { get; set; }

    public string? AcEslogSignXml { get; set; }

    public string? AcReportLog { get; set; }

    public string? AcReportLogPrw { get; set; }

    public string? AcVatpayReal { get; set; }

    /// <summary>
    /// Start and end of one range are kept as two independent nullable dates: either may be null
    /// without the other, and nothing here keeps the start before the end, so a reader has to
    /// handle an open bound and a reversed pair.
    /// </summary>
    public DateTime? AdVatpayRealDateStart { get; set; }

    public DateTime? AdVatpayRealDateEnd { get; set; }

    /// <summary>
    /// Nullable decimal, so null is distinct from a rate of 0; in C# arithmetic a null operand
    /// lifts the result to null, e.g. AnFxrateSiteur * 100m gives null while the rate is unset, so
    /// check HasValue first.
    /// </summary>
    public decimal? AnFxrateSiteur { get; set; }

    public string? AcRoundVatonDoc { get; set; }

    public string? AcHeDocPsExclusive { get; set; }

    public string? AcFillDeptFromCostDrv { get; set; }

    public string? AcVatinDateDocEu { get; set; }

    /// <summary>
    /// First letter group of the Field layout: AcFieldBsa to AcFieldBsj, then a lookUp twin for
    /// each of those ten, then AcFieldBna to AcFieldBnj, then four d slots AcFieldBda to
    /// AcFieldBdd, 34 properties in all.
    /// </summary>
    public string? AcFieldBsa { get; set; }

    public string? AcFieldBsb { get; set; }

    public string? AcFieldBsc { get; set; }

    public string? AcFieldBsd { get; set; }

    public string? AcFieldBse { get; set; }

    public string? AcFieldBsf { get; set; }

    public string? AcFieldBsg { get; set; }

    public string? AcFieldBsh { get; set; }

    public string? AcFieldBsi { get; set; }

    public string? AcFieldBsj { get; set; }

    /// <summary>
    /// Each lookUp property pairs with the s property of the same letter, e.g. AcFieldBsalookUp
    /// with AcFieldBsa; the pairing exists only in the names, and nothing in the class links or
    /// checks the two values.
    /// </summary>
    public string? AcFieldBsalookUp { get; set; }

    public string? AcFieldBsblookUp { get; set; }

    public string? AcFieldBsclookUp { get; set; }

    public string? AcFieldBsdlookUp { get; set; }

    public string? AcFieldBselookUp { get; set; }

    public string? AcFieldBsflookUp { get; set; }

    public string? AcFieldBsglookUp { get; set; }

    public string? AcFieldBshlookUp { get; set; }

    public string? AcFieldBsilookUp { get; set; }

    public string? AcFieldBsjlookUp { get; set; }

    public string? AcFieldBna { get; set; }

    public string? AcFieldBnb { get; set; }

    public string? AcFieldBnc { get; set; }

    public string? AcFieldBnd { get; set; }

    public string? AcFieldBne { get; set; }

    public string? AcFieldBnf { get; set; }

    public string? AcFieldBng { get; set; }

    public string? AcFieldBnh { get; set; }

    public string? AcFieldBni { get; set; }

    public string? AcFieldBnj { get; set; }

    /// <summary>
    /// The d series stops at d, so it has four slots where the s and n series have ten.
    /// </summary>
    public string? AcFieldBda { get; set; }

    public string? AcFieldBdb { get; set; }

    public string? AcFieldBdc { get; set; }

    public string? AcFieldBdd { get; set; }

    public string? AcTaxOfficeCro { get; set; }

    public string? AcMoveValueOrderMethod { get; set; }

    public string? AcCalcPackQty { get; set; }

    public string? AcPostingOfRecvInv { get; set; }

    public string? AcPostingOfIssuedInv { get; set; }

    public string? AcFilterDeptForCostDrv { get; set; }

    public string? AcSubjName1 { get; set; }

    public string? AcBankSiteur { get; set; }

    public string? AcRsbainDistrikt { get; set; }

    public string? AcVatoutDateVatfill { get; set; }

    /// <summary>
    /// The S group holds the same 34 slots as the B group but in another order: the n series comes
    /// first, and each s property is followed directly by its own lookUp twin.
    /// </summary>
    public string? AcFieldSna { get; set; }

    public string? AcFieldSnb { get; set; }

    public string? AcFieldSnc { get; set; }

    public string? AcFieldSnd { get; set; }

    public string? AcFieldSne { get; set; }

    public string? AcFieldSnf { get; set; }

    public string? AcFieldSng { get; set; }

    public string? AcFieldSnh { get; set; }

    public string? AcFieldSni { get; set; }

    public string? AcFieldSnj { get; set; }

    public string? AcFieldSsa { get; set; }

    public string? AcFieldSsalookUp { get; set; }

    public string? AcFieldSsb { get; set; }

    public string? AcFieldSsblookUp { get; set; }

    public string? AcFieldSsc { get; set; }

    public string? AcFieldSsclookUp { get; set; }

    public string? AcFieldSsd { get; set; }

    public string? AcFieldSsdlookUp { get; set; }

    public string? AcFieldSse { get; set; }

    public string? AcFieldSselookUp { get; set; }

    public string? AcFieldSsf { get; set; }

    public string? AcFieldSsflookUp { get; set; }

    public string? AcFieldSsg { get; set; }

    public string? AcFieldSsglookUp { get; set; }

    public string? AcFieldSsh { get; set; }

    public string? AcFieldSshlookUp { get; set; }

    public string? AcFieldSsi { get; set; }

    public string? AcFieldSsilookUp { get; set; }

    public string? AcFieldSsj { get; set; }

    public string? AcFieldSsjlookUp { get; set; }

    public string? AcFieldSda { get; set; }

    public string? AcFieldSdb { get; set; }

    /// <summary>
    /// Declared between AcFieldSdb and AcFieldSdc, so the S group's d series is not contiguous; it
    /// shares its name stem with AcVatinDateDocEu, AcVatinDateDocCr and
    /// THeSetParam2.AcVatinDateDocDb but is not tied to them in code.
    /// </summary>
    public string? AcVatinDateDocNr { get; set; }

    public string? AcFieldSdc { get; set; }

    public string? AcFieldSdd { get; set; }

    public string? AcTaxAmort { get; set; }

    public string? AcUseSubjPos { get; set; }

    public string? AcRebateExtra { get; set; }

    public string? AcRoundDiff { get; set; }

    public string? AcUseClosedCash { get; set; }

    /// <summary>
    /// Ten numbered slots, AcSubj1 to AcSubj10, are declared as separate properties rather than a
    /// collection, so any code that walks them must name each one, and a new slot means a new
    /// property.
    /// </summary>
    public string? AcSubj1 { get; set; }

    public string? AcSubj2 { get; set; }

    public string? AcSubj3 { get; set; }

    public string? AcSubj4 { get; set; }

    public string? AcSubj5 { get; set; }

    public string? AcSubj6 { get; set; }

    public string? AcSubj7 { get; set; }

    public string? AcSubj8 { get; set; }

    public string? AcSubj9 { get; set; }

    public string? AcSubj10 { get; set; }

    public string? AcMoveChPriceAvtoCre { get; set; }

    public string? AcMoveChPriceAvtoConf { get; set; }

    /// <summary>
    /// A double, whereas AnFxrateSiteur is decimal; C# has no implicit conversion between double
    /// and decimal, so comparing this with a decimal amount needs a cast such as
    /// (decimal)AnDdvVpMinAmount.Value after a null check.
    /// </summary>
    public double? AnDdvVpMinAmount { get; set; }

    public string? AcOurCompIsName2 { get; set; }

    public string? AcPayOrderUjp { get; set; }

    public string? AcDueToday { get; set; }

    /// <summary>
    /// Nullable int with no range enforced here, so null, 0 and negative values are all accepted,
    /// and a reader must tell null apart from 0.
    /// </summary>
    public int? NMaxDateVatDiff { get; set; }

    public string? AcMoveChPriceWarehouse { get; set; }

    public string? AcDurssubject { get; set; }

    public int? AnDursbank { get; set; }

    public string? AcDursdocType { get; set; }

    public string? AcDursappendixNo { get; set; }

    public string? AcDursmodel { get; set; }

    public string? AcDurscode1 { get; set; }

    public string? AcDurscode2 { get; set; }

    public string? AcDurscode3 { get; set; }

    public string? AcVatAmPurchaseStart { get; set; }

    public string? AcVatAmMethod { get; set; }

    /// <summary>
    /// The O group repeats the B layout exactly: s series, its lookUp twins, n series, then the
    /// four-slot d series.
    /// </summary>
    public string? AcFieldOsa { get; set; }

    public string? AcFieldOsb { get; set; }

    public string? AcFieldOsc { get; set; }

    public string? AcFieldOsd { get; set; }

    public string? AcFieldOse { get; set; }

    public string? AcFieldOsf { get; set; }

    public string? AcFieldOsg { get; set; }

    public string? AcFieldOsh { get; set; }

    public string? AcFieldOsi { get; set; }

    public string? AcFieldOsj { get; set; }

    public string? AcFieldOsalookUp { get; set; }

    public string? AcFieldOsblookUp { get; set; }

    public string? AcFieldOsclookUp { get; set; }

    public string? AcFieldOsdlookUp { get; set; }

    public string? AcFieldOselookUp { get; set; }

    public string? AcFieldOsflookUp { get; set; }

    public string? AcFieldOsglookUp { get; set; }

    public string? AcFieldOshlookUp { get; set; }

    public string? AcFieldOsilookUp { get; set; }

    public string? AcFieldOsjlookUp { get; set; }

    public string? AcFieldOna { get; set; }

    public string? AcFieldOnb { get; set; }

    public string? AcFieldOnc { get; set; }

    public string? AcFieldOnd { get; set; }

    public string? AcFieldOne { get; set; }

    public string? AcFieldOnf { get; set; }

    public string? AcFieldOng { get; set; }

    public string? AcFieldOnh { get; set; }

    public string? AcFieldOni { get; set; }

    public string? AcFieldOnj { get; set; }

    public string? AcFieldOda { get; set; }

    public string? AcFieldOdb { get; set; }

    public string? AcFieldOdc { get; set; }

    public string? AcFieldOdd { get; set; }

    /// <summary>
    /// The M group follows the same layout as the O and B groups, again with 34 slots.
    /// </summary>
    public string? AcFieldMsa { get; set; }

    public string? AcFieldMsb { get; set; }

    public string? AcFieldMsc { get; set; }

    public string? AcFieldMsd { get; set; }

    public string? AcFieldMse { get; set; }

    public string? AcFieldMsf { get; set; }

    public string? AcFieldMsg { get; set; }

    public string? AcFieldMsh { get; set; }

    public string? AcFieldMsi { get; set; }

    public string? AcFieldMsj { get; set; }

    public string? AcFieldMsalookUp { get; set; }

    public string? AcFieldMsblookUp { get; set; }

    public string? AcFieldMsclookUp { get; set; }

    public string? AcFieldMsdlookUp { get; set; }

    public string? AcFieldMselookUp { get; set; }

    public string? AcFieldMsflookUp { get; set; }

    public string? AcFieldMsglookUp { get; set; }

    public string? AcFieldMshlookUp { get; set; }

    public string? AcFieldMsilookUp { get; set; }

    public string? AcFieldMsjlookUp { get; set; }

    public string? AcFieldMna { get; set; }

    public string? AcFieldMnb { get; set; }

    public string? AcFieldMnc { get; set; }

    public string? AcFieldMnd { get; set; }

    public string? AcFieldMne { get; set; }

    public string? AcFieldMnf { get; set; }

    public string? AcFieldMng { get; set; }

    public string? AcFieldMnh { get; set; }

    public string? AcFieldMni { get; set; }

    public string? AcFieldMnj { get; set; }

    public string? AcFieldMda { get; set; }

    public string? AcFieldMdb { get; set; }

    public string? AcFieldMdc { get; set; }

    public string? AcFieldMdd { get; set; }

    public string? AcVatinDateDocCr { get; set; }

    public int? AnBulkRecv { get; set; }

    public int? AnMatUsageVatPosition { get; set; }

    public string? AcShowSadkey { get; set; }

    public string? AcNoPayOrdForBlockedTr { get; set; }

    /// <summary>
    /// Insert and change stamps are held as nullable times and nullable user numbers; nothing in
    /// the class fills them, so they stay null until assigned, and no order between AdTimeIns and
    /// AdTimeChg is kept here.
    /// </summary>
    public DateTime? AdTimeIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserIns { get; set; }

    public int? AnUserChg { get; set; }

    public string? AcFillRpfromRw { get; set; }

    public string? AcAcctVatTransitional { get; set; }

    public string? AcPostingOfPos { get; set; }

    public string? AcAutoKnjDeptCostDrvBi { get; set; }

    public string? AcAutoKnjDeptCostDrvBp { get; set; }

    public string? AcUpncode { get; set; }

    public string? AcTaxAgentHr { get; set; }

    public string? AcHideSurvey { get; set; }

    /// <summary>
    /// A plain int, so a new instance holds 0 until assigned; unlike AcKey it can never be null,
    /// and a stored 0 cannot be told apart from a value that was never set.
    /// </summary>
    public int AnQid { get; set; }

    public string? AcPeriodDeductableShare { get; set; }

    public string? AcDdvdepartments { get; set; }

    public string? AcDdvcostDrv { get; set; }

    public string? AcAutoNumberingDoc { get; set; }

    public string? AcChangeReason { get; set; }

    public string? AcPriceChangeCalcVat { get; set; }

    public string? AcDiskKeyCreateItems { get; set; }

    public string? AcStatusM { get; set; }

    public string? AcStatusO { get; set; }

    public string? AcAutoFillPlaceOnDoc { get; set; }

    public string? AcTransferDocNoNote { get; set; }

    public string? AcAcctVat { get; set; }

    public string? AcDdvTypeIdent { get; set; }

    public string? AcSearchByName2 { get; set; }

    /// <summary>
    /// Also a non-nullable int defaulting to 0, so an unassigned instance reads as 0 rather than as
    /// missing, while most neighbouring settings read as null.
    /// </summary>
    public int AnTypeOfPrice { get; set; }

    public string? AcTaxPayer { get; set; }

    public string? AcParentDeptCdpack { get; set; }

    public string? AcEslogKeyView { get; set; }

    /// <summary>
    /// The C group is the fifth copy of the B layout, in the same order as the O and M groups.
    /// </summary>
    public string? AcFieldCsa { get; set; }

    public string? AcFieldCsb { get; set; }

    public string? AcFieldCsc { get; set; }

    public string? AcFieldCsd { get; set; }

    public string? AcFieldCse { get; set; }

    public string? AcFieldCsf { get; set; }

    public string? AcFieldCsg { get; set; }

    public string? AcFieldCsh { get; set; }

    public string? AcFieldCsi { get; set; }

    public string? AcFieldCsj { get; set; }

    public string? AcFieldCsalookUp { get; set; }

    public string? AcFieldCsblookUp { get; set; }

    public string? AcFieldCsclookUp { get; set; }

    public string? AcFieldCsdlookUp { get; set; }

    public string? AcFieldCselookUp { get; set; }

    public string? AcFieldCsflookUp { get; set; }

    public string? AcFieldCsglookUp { get; set; }

    public string? AcFieldCshlookUp { get; set; }

    public string? AcFieldCsilookUp { get; set; }

    public string? AcFieldCsjlookUp { get; set; }

    public string? AcFieldCna { get; set; }

    public string? AcFieldCnb { get; set; }

    public string? AcFieldCnc { get; set; }

    public string? AcFieldCnd { get; set; }

    public string? AcFieldCne { get; set; }

    public string? AcFieldCnf { get; set; }

    public string? AcFieldCng { get; set; }

    public string? AcFieldCnh { get; set; }

    public string? AcFieldCni { get; set; }

    public string? AcFieldCnj { get; set; }

    public string? AcFieldCda { get; set; }

    public string? AcFieldCdb { get; set; }

    public string? AcFieldCdc { get; set; }

    public string? AcFieldCdd { get; set; }

    public string? AcEslogPerson3 { get; set; }

    public string? AcTransfNegQtyNotAllowed { get; set; }

    public string? AcAutoInputItem { get; set; }

    public string? AcEslogEmcheckDisable { get; set; }

    public string? AcSubjectRebate { get; set; }

    public string? AcConfrmMoveChPriceDocs { get; set; }

    public string? AcAcctVatp { get; set; }

    // Sčítání slev
    public string? AcSumRebate { get; set; }

    /// <summary>
    /// Non-nullable bool, so it defaults to false and has no unset state; setting it to false and
    /// never setting it look the same to a reader.
    /// </summary>
    public bool AbReadLockActive { get; set; }
}
