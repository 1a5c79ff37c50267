/*
 * Holds one row of travel-order data as settable properties with no logic of its own; the class is
 * partial, so other declarations may add members to it.
 */
namespace LanreVex.WebApiDomain.Models.WorkHours;

/// <summary>
/// Travel order view with permission flags; the nullable flags and the plain bool flags are
/// separate columns and must not be mixed.
/// </summary>
public partial class VHrTrvlAutho
{
    /// <summary>
    /// The null-forgiving initializer only silences the compiler's nullable warning, so a new
    /// instance still holds null here until a caller assigns a key.
    /// </summary>
    public string AcKey { get; set; } = null!;
    public string? AcDocType { get; set; }
    /// <summary>
    /// Each nullable DateTime stays null when unset, so code reading these dates must handle null
    /// rather than assume a default date.
    /// </summary>
    public DateTime? AdDate { get; set; }
    public string? AcPayer { get; set; }
    public string? AcWorker { get; set; }
    public string? AcViacle { get; set; }
    public string? AcCarRegNo { get; set; }
    public string? AcCompanyCar { get; set; }
    public DateTime? AdTimeIns { get; set; }
    public DateTime? AdTimeChg { get; set; }
    public string? AcDept { get; set; }
    public string? AcConfrm { get; set; }
    public DateTime? AdDateCalc { get; set; }
    public int? AnBnkAcctNo { get; set; }
    public string? AcBnkAcctType { get; set; }
    public string? AcCode1 { get; set; }
    public string? AcCode2 { get; set; }
    public string? AcCode3 { get; set; }
    public string? AcRefNo1 { get; set; }
    public string? AcRefNo2 { get; set; }
    public string? AcApproved { get; set; }
    /// <summary>
    /// AnApprovedBy is non-nullable, so an order with no approver reads as zero.
    /// </summary>
    public int AnApprovedBy { get; set; }
    public string? AcStatus { get; set; }
    public int? AnUserIns { get; set; }
    public int? AnUserChg { get; set; }
    public int? AnBnkAcctNoComp { get; set; }
    public string? AcPlaceStart { get; set; }
    public string? AcPlaceFinish { get; set; }
    public string? AcKeyView { get; set; }
    public string? AcWorkerFullName { get; set; }
    public string? AcSubjWorker { get; set; }
    public string? AcUpnRfcode { get; set; }
    public string? AcVersion { get; set; }
    public string? AcUpnRfcodeA { get; set; }
    /// <summary>
    /// The hours total is a string, so any arithmetic on it needs parsing first, and a null or
    /// non-numeric value has to be handled by the caller.
    /// </summary>
    public string? AcSumHours { get; set; }
    public string? AcPrivatCar { get; set; }
    public string? AcUserId { get; set; }
    public int? AnjobId { get; set; }
    /// <summary>
    /// Ten nullable string fields, Sa through Sj; this class gives them no meaning and no
    /// validation.
    /// </summary>
    public string? AcFieldSa { get; set; }
    public string? AcFieldSb { get; set; }
    public string? AcFieldSc { get; set; }
    public string? AcFieldSd { get; set; }
    public string? AcFieldSe { get; set; }
    public string? AcFieldSf { get; set; }
    public string? AcFieldSg { get; set; }
    public string? AcFieldSh { get; set; }
    public string? AcFieldSi { get; set; }
    public string? AcFieldSj { get; set; }
    /// <summary>
    /// Ten numbered travel amounts, all nullable decimals; null means no value, not zero.
    /// </summary>
    public decimal? AnTrvl01 { get; set; }
    public decimal? AnTrvl02 { get; set; }
    public decimal? AnTrvl03 { get; set; }
    public decimal? AnTrvl04 { get; set; }
    public decimal? AnTrvl05 { get; set; }
    public decimal? AnTrvl06 { get; set; }
    public decimal? AnTrvl07 { get; set; }
    public decimal? AnTrvl08 { get; set; }
    public decimal? AnTrvl09 { get; set; }
    public decimal? AnTrvl10 { get; set; }
    /// <summary>
    /// Like AcKey, these non-nullable strings have no assigned value, so a new instance holds null
    /// in them until they are set.
    /// </summary>
    public string AcViacleType { get; set; }
    public string AcLinkDoc { get; set; }
    public string AcForeignDoc { get; set; }
    public string AcVerifyStatus { get; set; }
    /// <summary>
    /// Permission flags: null on the nullable ones is distinct from false.
    /// </summary>
    public bool? AnPermissionDelete { get; set; }
    public bool? AnPermissionUpdate { get; set; }
    public bool AnPermissionSelect { get; set; }
    public bool? AnPermissionStatusSelect { get; set; }
    public bool? AnPermissionOwnerDelete { get; set; }
    public bool? AnPermissionOwnerUpdate { get; set; }
    public bool? AnPermissionOwnerSelect { get; set; }
    /// <summary>
    /// These Dt-prefixed flags are plain bool, so a new instance reads false for each of them, with
    /// no separate unset state.
    /// </summary>
    public bool AnDtpermissionDelete { get; set; }
    public bool AnDtpermissionUpdate { get; set; }
    public bool AnDtpermissionSelect { get; set; }
    public bool AnDtpermissionOwnerDelete { get; set; }
    public bool AnDtpermissionOwnerUpdate { get; set; }
    public bool AnDtpermissionOwnerSelect { get; set; }
    public string AcInsertedFrom { get; set; }
    public string AcLocalization { get; set; }
    /// <summary>
    /// Non-nullable ints default to zero, so a zero here cannot be told apart from a value that was
    /// never filled.
    /// </summary>
    public int AnQidGdprlogP { get; set; }
    public int AnQid { get; set; }
    public string AcIsRented { get; set; }
    /// <summary>
    /// AnPermission, AnIsMyPermission and AnMyPermission are independent properties; nothing in
    /// this class derives one from another or keeps them consistent.
    /// </summary>
    public int AnPermission { get; set; }
    public bool? AnIsMyPermission { get; set; }
    public int AnMyPermission { get; set; }
    public int AnMyTrvl { get; set; }
    public string CalcJob { get; set; }
    public string CalcValuta { get; set; }        
    public int AnState { get; set; }

    /// <summary>
    /// These name fields are separate from AcWorkerFullName, and the class never checks that they
    /// agree.
    /// </summary>
    public string AcName { get; set; }
    public string AcSurname { get; set; }
    public string AcWorkerEmpl { get; set; }
}
