/*
 * Holds one worker row as a flat set of settable properties, with three navigation properties tied
 * to their key properties through ForeignKey attributes and six more navigations that carry no
 * attribute. Properties whose names start with Ac are strings, An ones are numbers and Ad ones are
 * nullable DateTime values. The exceptions are AcFormulaVacationAdd, which is a decimal, and
 * AcPicture and AcIcon, which are byte arrays. No property has logic or validation, so a caller
 * reads back exactly what it stored, and a new instance leaves every nullable member null. The
 * class is partial, so more members can be declared in another part of it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public partial class THrPrsn
{
    /// <summary>
    /// AcWorker is the only string here declared non-nullable. It starts as null behind the
    /// null-forgiving operator, so it must be assigned before any code relies on it being non-null.
    /// THrPrsnForeign ties its Worker navigation to this class through a property of the same name.
    /// </summary>
    public string AcWorker { get; set; } = null!;

    public string? AcRegNo { get; set; }

    public string? AcSex { get; set; }

    public string? AcUcn { get; set; }

    public string? AcTaxId { get; set; }

    public string? AcEmploymentType { get; set; }

    public string? AcMunicipality { get; set; }

    public string? AcKs { get; set; }

    public string? AcDept { get; set; }

    public string? AcActive { get; set; }

    public string? AcDriverId { get; set; }

    public string? AcNote { get; set; }

    public string? AcVatcodePrefix { get; set; }

    public DateTime? AdDateBirth { get; set; }

    public DateTime? AdDateEnter { get; set; }

    public DateTime? AdDateExit { get; set; }

    public string? AcLosbefore { get; set; }

    public string? AcSalaryCalc { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public string? AcMunicipalityWork { get; set; }

    public string? AcJob { get; set; }

    public string? AcCarRegNo { get; set; }

    /// <summary>
    /// The ForeignKey attribute names AcCarRegNo as the key property for this navigation, so
    /// renaming AcCarRegNo means editing the attribute string too. When AcCarRegNo is null there is
    /// no related row to reference.
    /// </summary>
    [ForeignKey("AcCarRegNo")]
    public VHeFabase? AcCarRegNoNavigation { get; set; }

    public string? AcAgencySignedBy { get; set; }

    public string? AcWorkPermitNo { get; set; }

    public string? AcSurname { get; set; }

    public string? AcName { get; set; }

    public string? AcMotherName { get; set; }

    public string? AcTaxOffice { get; set; }

    public string? AcPost { get; set; }

    /// <summary>
    /// The attribute string "AcPost" must match the key property's name exactly, because the
    /// compiler does not check a plain string.
    /// </summary>
    [ForeignKey("AcPost")]
    public THeSetPostCode? AcPostNavigation { get; set; }

    public string? AcFatherName { get; set; }

    public string? AcBirthSurname { get; set; }

    public string? AcMaritalStatus { get; set; }

    public string? AcCountryCitizenship { get; set; }

    public string? AcCitizenship { get; set; }

    public string? AcStatus { get; set; }

    public string? AcOccup { get; set; }

    public string? AcFinishedSchool { get; set; }

    public string? AcProfQual { get; set; }

    public string? AcProfQualiLvlCode { get; set; }

    public string? AcEducation { get; set; }

    public string? AcCityBirth { get; set; }

    public string? AcMunicipalityBirth { get; set; }

    public string? AcCountryBirth { get; set; }

    public string? AcIgroup { get; set; }

    public string? AcStreet { get; set; }

    public string? AcPhone { get; set; }

    public string? AcCity { get; set; }

    public string? AcCountry { get; set; }

    public string? AcTempStreet { get; set; }

    public string? AcTempPhone { get; set; }

    public string? AcTempCity { get; set; }

    public string? AcTempMunicip { get; set; }

    public string? AcTempKs { get; set; }

    public string? AcTempPost { get; set; }

    public string? AcTempCounty { get; set; }

    public string? AcTempResid { get; set; }

    public string? AcLosbeforeCompany { get; set; }

    public string? AcBeneBefore { get; set; }

    public string? AcBeneBeforeCompany { get; set; }

    public string? AcLosbuy { get; set; }

    public string? AcBeneBuy { get; set; }

    public string? AcBeneLosinc { get; set; }

    public string? AcBeneLos { get; set; }

    public string? AcWorkingSaturday { get; set; }

    public string? AcWorkingSunday { get; set; }

    public string? AcCompanyCar { get; set; }

    public string? AcWorkPerIssu { get; set; }

    /// <summary>
    /// Keyed by AcWorkPerIssu. Unlike the other two attributed navigations, this property is named
    /// after its target type rather than after its key property.
    /// </summary>
    [ForeignKey("AcWorkPerIssu")]
    public THrSetWorkPermitIssuer? THrSetWorkPermitIssuer { get; set; }

    /// <summary>
    /// AdWorkPerFrom and AdWorkPerTo are independent nullable values. Nothing here requires the
    /// start to come before the end, or either one to be set.
    /// </summary>
    public DateTime? AdWorkPerFrom { get; set; }

    public DateTime? AdWorkPerTo { get; set; }

    public DateTime? AdVisaTo { get; set; }

    public DateTime? AdEmployedTo { get; set; }

    public string? AcProfEduc { get; set; }

    public string? AcSchoolEducation { get; set; }

    public string? AcCeaseCause { get; set; }

    public string? AcBirthPost { get; set; }

    public string? AcEmail { get; set; }

    public string? AcHealthCardRegOff { get; set; }

    public string? AcHealthCardHzzo { get; set; }

    /// <summary>
    /// Despite the Ac prefix this is a decimal, not a string, so code that treats Ac members as
    /// text must handle it separately.
    /// </summary>
    public decimal? AcFormulaVacationAdd { get; set; }

    public string? AcFormulaVacation { get; set; }

    public string? AcVacationCalcType { get; set; }

    public string? AcSingleParent { get; set; }

    public int? AnCardNo { get; set; }

    public string? AcWorkHourCode { get; set; }

    public DateTime? AdDateBeginHourWork { get; set; }

    public string? AcWorkPerToUnLtd { get; set; }

    public string? AcVspipremClassManually { get; set; }

    public int? AnVspipremClass { get; set; }

    public string? AcVspipolicyNo { get; set; }

    public DateTime? AdVspientryDate { get; set; }

    public DateTime? AdVspiexitDate { get; set; }

    public decimal? AnVspiworkerPercent { get; set; }

    public decimal? AnVspiamount { get; set; }

    public int? AnVspibnkAcctNo { get; set; }

    public string? AcMspipolicyNo { get; set; }

    public DateTime? AdMspientryDate { get; set; }

    public decimal? AnMspipercent { get; set; }

    public DateTime? AdMspiexitDate { get; set; }

    public string? AcForeignTaxDeduct { get; set; }

    public decimal? AnShoeNo { get; set; }

    public string? AcPrefix { get; set; }

    public string? AcMiddleName { get; set; }

    /// <summary>
    /// A byte, so it holds only whole values from 0 to 255. Assigning a larger int needs an
    /// explicit cast, which in an unchecked context wraps: 256 becomes 0 and 300 becomes 44.
    /// </summary>
    public byte? AnTreineeYr { get; set; }

    public string? AcVspibnk { get; set; }

    public string? AcVspientryType { get; set; }

    public string? AcJobCriteria { get; set; }

    public string? AcOverTime { get; set; }

    public decimal? AnReduction { get; set; }

    public string? AcCountryResidency { get; set; }

    public string? AcCountrySend { get; set; }

    public string? AcPayCurrency { get; set; }

    public string? AcNew { get; set; }

    public string? AcColumn2 { get; set; }

    public string? AcNoPi { get; set; }

    public string? AcDisableQuota { get; set; }

    public string? AcDisabilityType { get; set; }

    public string? AcFormPpopj { get; set; }

    public string? AcVisaUnLtd { get; set; }

    public string? AcBaseContrib { get; set; }

    public DateTime? AdMaritalDate { get; set; }

    public DateTime? AdStartAbsence { get; set; }

    public string? AcOwnerPrivComp { get; set; }

    public string? AcIsSpecReduction { get; set; }

    /// <summary>
    /// Same 0 to 255 byte range. THrPrsnJob keeps its own anWorkingHours as a double, so values
    /// moved between the two may need rounding.
    /// </summary>
    public byte? AnWorkingHours { get; set; }

    public string? AcShiftType { get; set; }

    /// <summary>
    /// Ten numbered free-text slots, AcText01 to AcText10, with no meaning declared in this class.
    /// </summary>
    public string? AcText01 { get; set; }

    public string? AcText02 { get; set; }

    public string? AcText03 { get; set; }

    public string? AcText04 { get; set; }

    public string? AcText05 { get; set; }

    public string? AcText06 { get; set; }

    public string? AcText07 { get; set; }

    public string? AcText08 { get; set; }

    public string? AcText09 { get; set; }

    public string? AcText10 { get; set; }

    public string? AcSufix { get; set; }

    public string? AcEntranceCause { get; set; }

    public string? AcLocalization { get; set; }

    public string? AcFromRs { get; set; }

    public string? AcTrialPeriod { get; set; }

    public DateTime? AdTrialPeriodEnd { get; set; }

    /// <summary>
    /// The property stores the array reference it is given and does not copy or check it, so
    /// changing that array after assignment changes the stored value.
    /// </summary>
    public byte[]? AcPicture { get; set; }

    public string? AcNoteN { get; set; }

    public string? AcPlaceWork { get; set; }

    public string? AcCodeP { get; set; }

    public string? AcCodeSrv { get; set; }

    public string? AcWorkPermitType { get; set; }

    public string? AcWorkPermitName { get; set; }

    public string? AcPassword { get; set; }

    public string? AcPrivatCar { get; set; }

    /// <summary>
    /// AnQid is a non-nullable int, so a new instance reads 0 until it is assigned, never null.
    /// </summary>
    public int AnQid { get; set; }

    public string? AcForeignsCode { get; set; }

    public string? AcHolidayLoc { get; set; }

    public string? AcReligion { get; set; }

    public decimal? AnInTaxPercent { get; set; }

    public int? AnUserId { get; set; }

    public string? AcClothingNo { get; set; }

    public string? AcNoControlZiz { get; set; }

    public string? AcZzzsnumber { get; set; }

    public string? AcUnemployed { get; set; }

    public string? AcResidVisaNum { get; set; }

    public string? AcResidVisaIssuer { get; set; }

    public DateTime? AdResidVisaFrom { get; set; }

    public string? AcVspibnkAcctNo2 { get; set; }

    public string? AcVspibnkAcctNo3 { get; set; }

    public byte[]? AcIcon { get; set; }

    public string? AcRestrictWorkerLoc { get; set; }

    /// <summary>
    /// These six navigations carry no ForeignKey attribute, unlike the three above, so nothing in
    /// this class names their key properties.
    /// </summary>
    public THrSetOccup? SetOccupNavigation { get; set; }

    public THrSetSchoolClass? SetSchoolClassNavigation { get; set; }

    public THrSetKlasiusP? SetKlasiusPNavigation { get; set; }

    public THrSetKlasiusSRV? SetKlasiusSrvNavigation { get; set; }

    public THrSetProfEduc? SetProfEducNavigation { get; set; }

    public THrSetProfQualiLvl? SetProfQualiLvlNavigation { get; set; }
}
