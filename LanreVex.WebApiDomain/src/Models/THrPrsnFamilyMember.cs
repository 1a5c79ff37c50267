/*
 * Holds one related-person row per entry, linked to a worker only through the AcWorker string.
 * Each row has separate permanent and temporary address fields, several date ranges and two income
 * figures. Every member except AnId, AcWorker and AnQid is nullable, and none has logic, so each
 * range and value is stored exactly as given.
 */
using System;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsnFamilyMember
{
    public int AnId { get; set; }

    public string AcWorker { get; set; } = null!;

    public string? AcSurname { get; set; }

    public string? AcName { get; set; }

    public int? AnUserIns { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public string? AcUcn { get; set; }

    public DateTime? AdDateBirth { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public string? AcCitizenship { get; set; }

    public string? AcResidPermStreet { get; set; }

    public string? AcResidPermCity { get; set; }

    public string? AcResidPermMunicip { get; set; }

    public string? AcResidPermCountry { get; set; }

    public string? AcResidTempStreet { get; set; }

    public string? AcResidTempCity { get; set; }

    public string? AcResidTempMunicip { get; set; }

    public string? AcResidTempCountry { get; set; }

    public string? AcRelative { get; set; }

    /// <summary>
    /// AdInsuredUntil and AdInsuredStart, declared further down, are not checked against each
    /// other, so an end before the start is accepted.
    /// </summary>
    public DateTime? AdInsuredUntil { get; set; }

    public DateTime? AdVisaTo { get; set; }

    public DateTime? AdDateSchoolTo { get; set; }

    public string? AcSex { get; set; }

    public string? AcResidPermPost { get; set; }

    public string? AcResidTempPost { get; set; }

    public string? AcUpheld { get; set; }

    public string? AcTaxId { get; set; }

    public string? AcInsuredId { get; set; }

    public string? AcPhone { get; set; }

    public string? AcBirthPost { get; set; }

    public string? AcBirthCity { get; set; }

    public string? AcBirthSurname { get; set; }

    public DateTime? AdVisaFrom { get; set; }

    public string? AcCountryCitizenship { get; set; }

    /// <summary>
    /// AnMemberIncome and AnPercentMaintenance are decimals with no range rule, so a percentage
    /// given as 0.5 or as 50 is stored unchanged, and the caller decides the scale.
    /// </summary>
    public decimal? AnMemberIncome { get; set; }

    public decimal? AnPercentMaintenance { get; set; }

    public string? AcSecondRelative { get; set; }

    /// <summary>
    /// The maternity and breastfeeding pairs are each independent nullable dates, so a begin can be
    /// set without an end.
    /// </summary>
    public DateTime? AdMaternityBegin { get; set; }

    public DateTime? AdMaternityEnd { get; set; }

    public DateTime? AdBreastfeedingBegin { get; set; }

    public DateTime? AdBreastfeedingEnd { get; set; }

    public string? AcAdoptive { get; set; }

    public DateTime? AdInsuredStart { get; set; }

    public string? AcInsureType { get; set; }

    public int AnQid { get; set; }
}
