/*
 * Declares the request, response and row types that the web API exchanges. Almost all of them are
 * plain property bags. The only behaviour is property initializers, string constant sets, one
 * computed display text and the factory methods on SetWorkHoursDeleteResponse. Only
 * ServiceWoPosition and WOExMateTemp carry DataAnnotations Key, Required and StringLength
 * attributes, so only their values get length and presence checks when run through validation.
 * Every other class carries no attributes, so unset properties hold the type defaults: null for
 * strings, lists and nullables, 0 for numbers, false for bools and DateTime.MinValue for plain
 * dates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Pairs the code to replace with its new value; both are strings, and nothing here checks that
    /// they are non-null or that they differ.
    /// </summary>
    public class ChangePaymentMethodCodeRequest
    {
        public string OldCode { get; set; }
        public string NewCode { get; set; }
    }

    /// <summary>
    /// Search criteria in which every field is an optional string except MaxItems, which is an int?
    /// so a caller can leave the limit unset.
    /// </summary>
    public class AjpesSearchRequest
    {
        public string Vat { get; set; }
        public string Name { get; set; }
        public string Street { get; set; }
        public string HouseNo { get; set; }
        public string Town { get; set; }
        public string Municip { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string RegNo { get; set; }
        public string BankAccountNumbers { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string ForCountry { get; set; }
        public int? MaxItems { get; set; }
    }

    /// <summary>
    /// One search hit; Selector and Unit are non-nullable ints that read 0 when the source leaves
    /// them out, while every other field is a string that may be null.
    /// </summary>
    public class AjpesSearchResponse
    {
        public int Selector { get; set; }
        public int Unit { get; set; }
        public string SubjectId { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Street { get; set; }
        public string StreetNumber { get; set; }
        public string Town { get; set; }
        public string ZipCode { get; set; }
        public string Region { get; set; }
        public string VAT { get; set; }
        public string CountryId { get; set; }
        public string VATPrefix { get; set; }
        public string WayOfSale { get; set; }
        public string CompleteAddress { get; set; }
        public string RegNo { get; set; }
        public string BankAccountNumbers { get; set; }
        public string Url { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
    }

    /// <summary>
    /// Year is a short and Type a byte, so Type only holds 0 to 255; StartFrom is nullable, so a
    /// counter can carry no explicit start value.
    /// </summary>
    public class FiscalCounterModel
    {
        public int AnQid { get; set; }
        public short Year { get; set; }
        public byte Type { get; set; }
        public int? StartFrom { get; set; }
    }

    /// <summary>
    /// AnQid is the record id; IsPrevious is a plain bool that reads false when a request omits it.
    /// </summary>
    public class MailboxNeighbourRequest
    {
        public int AnQid { get; set; }
        public bool IsPrevious { get; set; }
    }

    /// <summary>
    /// Entity-style row: [Key] marks AnQId as the key, and the StringLength limits are checked by
    /// DataAnnotations validation and by any mapping that reads these attributes.
    /// </summary>
    public class ServiceWoPosition
    {
        [Key]
        public int AnQId { get; set; }

        /// <summary>
        /// AcKey starts as string.Empty, and RequiredAttribute rejects empty or whitespace-only
        /// strings by default, so a fresh instance fails validation until AcKey holds a non-blank
        /// value of at most 13 characters.
        /// </summary>
        [Required]
        [StringLength(13)]
        public string AcKey { get; set; } = string.Empty;

        [Required]
        public int AnNo { get; set; }

        /// <summary>
        /// Same pattern as AcKey: it starts empty, so validation fails until a non-blank value of
        /// up to 16 characters is set.
        /// </summary>
        [Required]
        [StringLength(16)]
        public string AcIdent { get; set; } = string.Empty;

        [StringLength(80)]
        public string AcDescr { get; set; }

        [StringLength(3)]
        public string AcUm { get; set; }

        /// <summary>
        /// The quantity fields are nullable doubles, so null and 0 stay distinct; C# arithmetic on
        /// them yields null whenever either operand is null.
        /// </summary>
        public double? AnNeedeQty { get; set; }

        public double? AnIssuedQty { get; set; }

        public double? AnRemainingQty { get; set; }

        public double? AnBillableQty { get; set; }

        public double? AnNonCharchQty { get; set; }

        /// <summary>
        /// Each warehouse field here allows up to 30 characters.
        /// </summary>
        [StringLength(30)]
        public string AcBillWarehouse { get; set; }

        [StringLength(30)]
        public string AcNonCharchWarehouse { get; set; }

        /// <summary>
        /// These flags are bool?, so each has three states: true, false or unset.
        /// </summary>
        public bool? AbBillAutoSnIss { get; set; }

        public bool? AbNonCharchAutoSnIss { get; set; }

        /// <summary>
        /// Several code fields are strings capped at one character, so validation rejects any
        /// longer value.
        /// </summary>
        [StringLength(1)]
        public string AcIdentType { get; set; }

        public double? AnBillStock { get; set; }

        public double? AnNonCharchStock { get; set; }

        [StringLength(3)]
        public string AcSetOfItem { get; set; }

        [StringLength(1)]
        public string AcSiSerialNo { get; set; }

        [StringLength(1)]
        public string AcSerialNo { get; set; }

        /// <summary>
        /// AcNote has no StringLength, so validation puts no limit on its length.
        /// </summary>
        public string AcNote { get; set; }

        [StringLength(30)]
        public string AcDept { get; set; }

        [StringLength(30)]
        public string AcCostDrv { get; set; }

        /// <summary>
        /// The issued quantities follow the same nullable-double rule as the other quantity fields
        /// above.
        /// </summary>
        public double? AnIssuedBillQty { get; set; }

        public double? AnIssuedNonCharchQty { get; set; }

        /// <summary>
        /// AcUm1 shares the three-character limit of AcUm.
        /// </summary>
        [StringLength(3)]
        public string AcUm1 { get; set; }
    }

    /// <summary>
    /// Keyed by AcKey, which allows up to 13 characters and starts as string.Empty; unlike
    /// ServiceWoPosition there is no Required attribute, so validation accepts an empty key, and
    /// the int fields AnNo and AnVariant read 0 when unset.
    /// </summary>
    public class WOExMateTemp
    {
        [Key]
        [StringLength(13)]
        public string AcKey { get; set; } = string.Empty;

        public int AnNo { get; set; }

        public int AnVariant { get; set; }

        [StringLength(16)]
        public string AcIdent { get; set; }

        [StringLength(3)]
        public string AcSetOfItem { get; set; }

        [StringLength(16)]
        public string AcClassif { get; set; }

        [StringLength(16)]
        public string AcClassif2 { get; set; }

        [StringLength(80)]
        public string AcDescr { get; set; }

        [StringLength(3)]
        public string AcUm { get; set; }

        [StringLength(3)]
        public string AcUm1 { get; set; }

        /// <summary>
        /// AcSerialno is an int? here, whereas AcSISerialno below is a one-character string.
        /// </summary>
        public int? AcSerialno { get; set; }

        [StringLength(1)]
        public string AcSISerialno { get; set; }

        [StringLength(1)]
        public string AcIssueFinished { get; set; }

        [StringLength(1)]
        public string AcIssueFinishedOld { get; set; }

        [StringLength(16)]
        public string AcScrapIdent { get; set; }

        [StringLength(1)]
        public string AcStatus { get; set; }

        public double? AnPQty { get; set; }

        public double? AnCQty { get; set; }

        public double? AnIQty { get; set; }

        public double? AnVQty { get; set; }

        public double? AnPScrapQty { get; set; }

        public double? AnCScrapQty { get; set; }

        public double? AnIScrapQty { get; set; }

        public double? AnVScrapQty { get; set; }

        public double? AnPWasteQty { get; set; }

        public double? AnCWasteQty { get; set; }

        public double? AnIWasteQty { get; set; }

        public double? AnVWasteQty { get; set; }

        [StringLength(30)]
        public string AcDept { get; set; }

        /// <summary>
        /// Each warehouse field of up to 30 characters is paired with a one-character type field.
        /// </summary>
        [StringLength(30)]
        public string AcWareHouse { get; set; }

        [StringLength(1)]
        public string AcWareHouseType { get; set; }

        [StringLength(30)]
        public string AcScrapWarehouse { get; set; }

        [StringLength(1)]
        public string AcScrapWarehouseType { get; set; }

        [StringLength(30)]
        public string AcScrapWarehouseRcv { get; set; }

        [StringLength(1)]
        public string AcScrapWarehouseRcvType { get; set; }

        [StringLength(30)]
        public string AcWasteWarehouse { get; set; }

        [StringLength(1)]
        public string AcWasteWarehouseType { get; set; }

        public double? AnResQty { get; set; }

        public double? AnResScrapQty { get; set; }

        public double? AnResWasteQty { get; set; }

        /// <summary>
        /// AcCostDrv is capped at 16 characters here, while ServiceWoPosition allows 30 for its
        /// field of the same name.
        /// </summary>
        [StringLength(16)]
        public string AcCostDrv { get; set; }

        public bool? AbQtyAutoSNIss { get; set; }

        public bool? AbWasteAutoSNIss { get; set; }

        public bool? AbScrapAutoSNIss { get; set; }

        [StringLength(100)]
        public string AcProdVariant { get; set; }

        public int? AnSubVariant { get; set; }

        /// <summary>
        /// AnQId is nullable here and is not the key; the key is AcKey.
        /// </summary>
        public int? AnQId { get; set; }

        public int AnNoSubMat { get; set; }

        /// <summary>
        /// AnPrcValue starts at 0 rather than null, so a new instance reports 0 until it is set;
        /// AnIssuePerc has no initializer and starts null.
        /// </summary>
        public double? AnPrcValue { get; set; } = 0;

        public double? AnIssuePerc { get; set; }
    }

    /// <summary>
    /// AcKey and Subject are strings; both bools read false when omitted, so a request without
    /// ChangeThirdParty reads as false.
    /// </summary>
    public class MoveSubjectChangeModel
    {
        public string AcKey { get; set; }
        public string Subject { get; set; }
        public bool IsThirdParty { get; set; }
        public bool ChangeThirdParty { get; set; }
    }

    public class ClasifKPD
    {
        public string Category { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Qty and Reserved are non-nullable decimals that read 0 when unset, while PackQty and DateDue
    /// are nullable; IsReserved is a separate bool that nothing here keeps consistent with
    /// Reserved.
    /// </summary>
    public class TransferSerialNumberItem
    {
        public string SerialNo { get; set; }
        public string Ident { get; set; }
        public string Package { get; set; }
        public decimal Qty { get; set; }
        public decimal? PackQty { get; set; }
        public DateTime? DateDue { get; set; }
        public decimal Reserved { get; set; }
        public bool IsReserved { get; set; }
    }

    /// <summary>
    /// Items is null until assigned, so code that walks it must handle a missing list.
    /// </summary>
    public class TransferSerialNumber
    {
        public int AnNo { get; set; }
        public string AcKey { get; set; }
        public string Type { get; set; }
        public string Snwotype { get; set; }
        public string InvoiceType { get; set; }
        public string Issuer { get; set; }
        public string SNType { get; set; }
        public List<TransferSerialNumberItem> Items { get; set; }
    }

    /// <summary>
    /// Pairs two integer ids with a classification string and a document type string.
    /// </summary>
    public class PaSetItemCpa
    {
        public int AnQid { get; set; }
        public int ItemQid { get; set; }
        public string ClassProdByAct { get; set; }
        public string DocType { get; set; }
    }

    /// <summary>
    /// Holds three separate bools for select, update and delete on one report name; each is false
    /// unless set.
    /// </summary>
    public class ReportPermissionsResponse
    {
        public string acReport { get; set; }
        public bool anPermissionSelect { get; set; }
        public bool anPermissionUpdate { get; set; }
        public bool anPermissionDelete { get; set; }
    }

    /// <summary>
    /// WorkId, No, HoldUpId and Qid are ints and Time is a decimal; the PaWoExRegOperExp reference
    /// is held apart from WorkId and No, and nothing here keeps them in step.
    /// </summary>
    public class PaWoExRegOperExpHoldUp
    {
        public int WorkId { get; set; }
        public int No { get; set; }
        public int HoldUpId { get; set; }
        public string Name { get; set; }
        public decimal Time { get; set; }
        public int Qid { get; set; }
        public PaWoExRegOperExp PaWoExRegOperExp { get; set; }
    }

    /// <summary>
    /// Same shape as PaWoExRegOperExpHoldUp but with ScrapId and double Qty and RepairQty, so
    /// adding these to decimal quantities needs an explicit cast.
    /// </summary>
    public class PaWoExRegOperExpScrap
    {
        public int WorkId { get; set; }
        public int No { get; set; }
        public int ScrapId { get; set; }
        public string Name { get; set; }
        public double Qty { get; set; }
        public double RepairQty { get; set; }
        public int Qid { get; set; }
        public PaWoExRegOperExp PaWoExRegOperExp { get; set; }
    }

    /// <summary>
    /// The good, plan and scrap quantities and the hold-up time are decimal?, while AnRepairQty is
    /// double?, so C# needs an explicit conversion to combine them.
    /// </summary>
    public class WoExOperWorkResult
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcWorker { get; set; }
        public string AcIdent { get; set; }
        public decimal? AnGoodQty { get; set; }
        public decimal? AnPlanQty { get; set; }
        public decimal? AnScrapQty { get; set; }
        public double? AnRepairQty { get; set; }
        public decimal? AnHoldUpTime { get; set; }
        public int AnLevel { get; set; }
        public string AcKeyView { get; set; }
        public string AcName { get; set; }
        public string AcOper { get; set; }
        public string AcOperName { get; set; }
    }

    /// <summary>
    /// DocumentId is nullable, while WorkflowId is a plain int that reads 0 when omitted; Items is
    /// null unless set.
    /// </summary>
    public class RunWorkflowForDocument {
        public int? DocumentId { get; set; }
        public int WorkflowId { get; set; }
        public List<SelectedDocumentationDocument> Items { get; set; }
    }

    /// <summary>
    /// One selected document: an integer id plus form name, permission and marked strings.
    /// </summary>
    public class SelectedDocumentationDocument
    {
        public int anDocumentQId { get; set; }
        public string acFormName { get; set; }
        public string acPermission { get; set; }
        public string acMarked { get; set; }
    }
    /// <summary>
    /// ChangeField holds a plain string; the class of the same name below supplies constant values
    /// that such a string can be compared against, and IsCreate reads false when omitted.
    /// </summary>
    public class CalculateAndUpdateIdent
    {
        public string ChangeField { get; set; }
        public bool IsCreate { get; set; }
        public InvoiceItemUpdateData InvoiceItemUpdateData { get; set; }
    }
    /// <summary>
    /// Values match only by exact, case-sensitive text under ordinary string equality; RetailPrice
    /// is "rtPrice", so a sender must use that text and not "retailPrice".
    /// </summary>
    public class ChangeField
    {
        public const string Duty = "duty";
        public const string Quantity = "quantity";
        public const string SalePrice = "salePrice";
        public const string RetailPrice = "rtPrice";
    }

    /// <summary>
    /// Two filter lists, each null unless it is set.
    /// </summary>
    public class DocumentsFormFiltersDto
    {
        public List<DocumentsDocType> DocType {get; set; }

        public List<Classification> Classifications { get; set; }
        
    }

    /// <summary>
    /// All six fields are strings, including Id.
    /// </summary>
    public class DocumentsDocType
    {
        public string Id { get; set; }
        public string DocTypeView { get; set; }
        public string Name { get; set; }
        public string Classification { get; set; }
        public string ClassificationName { get; set; }
        public string ClassificationType { get; set; }
    }

    /// <summary>
    /// Lookup row that pairs an ISO code string with country and citizenship text.
    /// </summary>
    public class CountryLookupItems
    {
        public string ISOCode { get; set; }
        public string Country { get; set; }
        public string Citizenship { get; set; }
    }

    /// <summary>
    /// Each link list is null until assigned; four of the lists share the PaConnectionData type and
    /// two share PaLinkMoveMove.
    /// </summary>
    public class InvoiceLinks
    {
        public List<PaLinkDoc> LinkedDocs { get; set; }
        public List<MoveTransItem> TransItems { get; set; }
        public List<PaLinkMoveMove> CanceledWith { get; set; }
        public List<PaLinkMoveMove> CanceledFrom { get; set; }
        public List<PaConnectionData> OrderConnections { get; set; }
        public List<PaConnectionData> AdvancePaymentConnections { get; set; }
        public List<PaConnectionData> DocMoveConnections { get; set; }
        public List<PaConnectionData> LinkedDocuments { get; set; }
    }

    /// <summary>
    /// Carries the ids to delete as a list that is null unless set.
    /// </summary>
    public class BulkDeleteLocationRequest
    {
        public List<int> LocationIds { get; set; }
    }

    /// <summary>
    /// Errors starts as an empty list, so callers can Add failures without a null check; the two
    /// counts are separate ints that the producer must fill in.
    /// </summary>
    public class BulkDeleteLocationResult
    {
        public int TotalRequested { get; set; }
        public int SuccessfulDeletes { get; set; }
        public List<BulkDeleteLocationError> Errors { get; set; } = new List<BulkDeleteLocationError>();
    }

    /// <summary>
    /// ErrorType holds a DeleteLocationResult value for the failed LocationId, and ErrorMessage
    /// holds free text beside it.
    /// </summary>
    public class BulkDeleteLocationError
    {
        public int LocationId { get; set; }
        public DeleteLocationResult ErrorType { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Carries one key string.
    /// </summary>
    public class GoogleApiKeyDto 
    {
        public string ApiKey { get; set; }
    }

    /// <summary>
    /// Either date can be absent because both are nullable; Geography is held as a string, and
    /// IsActive and WorkFromHome read false when unset.
    /// </summary>
    public class LocationDto
    {
        public int AnQid { get; set; }
        public string AcLocation { get; set; }
        public string AcName { get; set; }
        public string AcAddress { get; set; }
        public DateTime? AdDateFrom { get; set; }
        public DateTime? AdDateTo { get; set; }
        public string AcNote { get; set; }

        public string Geography { get; set; }
        public bool IsActive { get; set; }
        public bool WorkFromHome { get; set; }
        
    }

    /// <summary>
    /// JobId is a plain int that reads 0 when omitted.
    /// </summary>
    public class EmploymentTypeRequest
    {
        public string EmploymentType { get; set; }
        public string Worker { get; set; }
        public int JobId { get; set; }
    }

    /// <summary>
    /// The defaults hold whenever a property is not assigned. For example, a filter with only
    /// Keywords set still carries Start 0, Length 10, SortColumn "acLocation" and SortOrder "asc".
    /// </summary>
    public class LocationFilterModel
    {
        public string Keywords { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string WorkObligation { get; set; }
        public int Start { get; set; } = 0;
        public string SortColumn { get; set; } = "acLocation";
        public string SortOrder { get; set; } = "asc";
        public int Length { get; set; } = 10;
    }

    /// <summary>
    /// Active reads false when unset.
    /// </summary>
    public class ScrapsResponse
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool Active { get; set; }
    }

    /// <summary>
    /// Pairs AcKey and Name with an integer QId.
    /// </summary>
    public class SetResursLookup
    {
        public string AcKey { get; set; }
        public string Name { get; set; }
        public int QId { get; set; }
    }

    /// <summary>
    /// Carries four decimal quantity slots, anQty1 to anQty4, the int fields anIRound and anIRIS,
    /// and acError as a string.
    /// </summary>
    public class WoExError
    {
        public int anSeqNo { get; set; }
        public string acKey { get; set; }
        public string acWODocType { get; set; }
        public string acFunction { get; set; }
        public string acIdent { get; set; }
        public string acUM { get; set; }
        public string acUM1 { get; set; }
        public int anNo { get; set; }
        public string acSetOfItem { get; set; }
        public decimal anQty1 { get; set; }
        public decimal anQty2 { get; set; }
        public decimal anQty3 { get; set; }
        public decimal anQty4 { get; set; }
        public int anIRound { get; set; }
        public int anIRIS { get; set; }
        public string acError { get; set; }
    }

    /// <summary>
    /// Icon is a string and IconByte is raw bytes; both can be set at once, and nothing here ties
    /// them together.
    /// </summary>
    public class WorkersListResponse
    {
        public string RegNo { get; set; }
        public string Worker { get; set; }
        public string Icon { get; set; }
        public byte[] IconByte { get; set; }
    }

    /// <summary>
    /// AnStock, AnReserved and AcFree are decimals while AnValue is a double, so C# needs an
    /// explicit conversion to mix them.
    /// </summary>
    public class IdentStock
    {
        public string AcWarehouse { get; set; }
        public string AcIdent { get; set; }
        public decimal AnStock { get; set; }
        public decimal AnReserved { get; set; }
        public decimal AcFree { get; set; }
        public double AnValue { get; set; }
    }

    /// <summary>
    /// Separate strings for the plain and MFA contacts; any of them can be null.
    /// </summary>
    public class UserContacts
    {
        public string Email { get; set; }

        public string Phone { get; set; }

        public string MfaEmail { get; set; }
        public string MfaViberPhone { get; set; }
    }
    /// <summary>
    /// One contact as a pair of Type and Contact strings.
    /// </summary>
    public class UserContact
    {
        public string Type { get; set; }
        public string Contact { get; set; }
    }

    /// <summary>
    /// String constants; MfaDestination below holds the same three values, so a value from either
    /// class compares equal to its counterpart.
    /// </summary>
    public class MfaSendToType
    {
        public const string MfaEmail = "MfaEmail";
        public const string MfaPhone = "MfaPhone";
        public const string MfaViberPhone = "MfaViberPhone";
    }

    public class MfaDestination
    {
        public const string MfaEmail = "MfaEmail";
        public const string MfaPhone = "MfaPhone";
        public const string MfaViberPhone = "MfaViberPhone";
    }


    /// <summary>
    /// The file content travels as Base64 text next to its file name, and the receiver decodes it
    /// into bytes.
    /// </summary>
    public class UploadFileBase64Request
    {
        public string FileName { get; set; }
        public string Base64Content { get; set; }
    }

    /// <summary>
    /// Holds one UserPermissionsSettingOption reference, which is null unless set.
    /// </summary>
    public class UserSetPermissionsResponse
    {
        public UserPermissionsSettingOption Username { get; set; }
    }

    /// <summary>
    /// UserId is nullable, so a request can omit it; SetPermissionsTo is free text, and nothing
    /// here restricts it.
    /// </summary>
    public class UserSetPermissionsRequest
    {
        public int? UserId { get; set; }
        public string SetPermissionsTo { get; set; }
    }

    /// <summary>
    /// Exposes "None" and "Full" as static strings; the parameterless constructor does nothing.
    /// </summary>
    public class UserPermissionsSettingOption
    {
        public UserPermissionsSettingOption()
        {

        }

        public static string None = "None";
        public static string Full = "Full";
    }

    /// <summary>
    /// WorkFromHome is a nullable bool with three states (true, false or unset); the other filters
    /// are strings.
    /// </summary>
    public class CalendarEntryTypeFilterRequest
    {
        public string Type { get; set; }
        public bool? WorkFromHome { get; set; }
        public string AcSetOf { get; set; }
        public string AcActive { get; set; }
        public string AcSetOfStart { get; set; }
    }

    /// <summary>
    /// Its fields parallel LocationDto's under other names, with nullable dates, plus a WorkNote
    /// bool and a Note string.
    /// </summary>
    public class PersonGeofenceDto
    {
        public int AnQid { get; set; }
        public bool IsActive { get; set; }
        public string LocationCode { get; set; }
        public string LocationName { get; set; }
        public string Address { get; set; }
        public string Geography { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public bool WorkNote { get; set; }
        public string Note { get; set; }
    }

    public class SetWorkHoursDeleteResponse
    {
        public bool CanDelete { get; set; }
        public bool IsUsedByEmployees { get; set; }
        public bool IsUsedInSetCalendar { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Success sets only CanDelete, so Message stays null and both usage flags stay false.
        /// </summary>
        public static SetWorkHoursDeleteResponse Success()
        {
            return new SetWorkHoursDeleteResponse { CanDelete = true };
        }

        /// <summary>
        /// Sets CanDelete false with a fixed message and leaves both usage flags false, so a caller
        /// can tell this case from InUse by the flags or the message.
        /// </summary>
        public static SetWorkHoursDeleteResponse NotFound()
        {
            return new SetWorkHoursDeleteResponse 
            { 
                CanDelete = false,
                Message = "Work hours setup not found"
            };
        }

        /// <summary>
        /// Copies both flags and leaves Message null; for example, InUse(true, false) gives
        /// CanDelete false, IsUsedByEmployees true and IsUsedInSetCalendar false.
        /// </summary>
        public static SetWorkHoursDeleteResponse InUse(bool byEmployees, bool inSetCalendar)
        {
            return new SetWorkHoursDeleteResponse
            {
                CanDelete = false,
                IsUsedByEmployees = byEmployees,
                IsUsedInSetCalendar = inSetCalendar
            };
        }
    }

    /// <summary>
    /// Username and Password are carried as plain strings in this request.
    /// </summary>
    public class CloudSupportActivateRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// MFATokenLength is a byte?, so it holds 0 to 255 or null; MFATokenValidHours is a decimal?,
    /// so fractional hours such as 0.5 fit.
    /// </summary>
    public class MFASysParamSysFields
    {
        public byte? MFATokenLength { get; set; }
        public decimal? MFATokenValidHours { get; set; }
    }

    /// <summary>
    /// InvoiceDate is a non-nullable DateTime, so an unset value reads DateTime.MinValue;
    /// ParticipantId is the only nullable field.
    /// </summary>
    public class PerformedTaskChronosItemModel
    {
        public int PerformedTaskChronosItemId { get; set; }
        public string InvoiceId { get; set; }
        public decimal InvoiceTotalAmount { get; set; }
        public int UserId { get; set; }
        public int? ParticipantId { get; set; }
        public DateTime InvoiceDate { get; set; }
    }

    /// <summary>
    /// All amounts are non-nullable decimals and read 0 when unset.
    /// </summary>
    public class PerformedTaskItemModel
    {
        public string Ident { get; set; }
        public string Name { get; set; }
        public string VATCode { get; set; }
        public decimal VAT { get; set; }
        public decimal VATIn { get; set; }
        public decimal BasisForTax { get; set; }
        public decimal RetailPrice { get; set; }
        public decimal NewRetailPrice { get; set; }
        public decimal RabateRetail { get; set; }
        public decimal SalePrice { get; set; }
        public decimal NewSalePrice { get; set; }
        public decimal AllowedShortage { get; set; }
        public decimal AllowedShortagePercent { get; set; }
        public string Unit { get; set; }
        public decimal UmtoUm2 { get; set; }
    }

    /// <summary>
    /// Carries the id of the task to update together with its new note text.
    /// </summary>
    public class PerformedTaskNoteUpdateModel
    {
        public int Id { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// FiscStartCounter is a nullable date, and the two fiscal marks are strings.
    /// </summary>
    public class SysParamFiscData
    {
        public DateTime? FiscStartCounter { get; set; }
        public string FiscalMark1 { get; set; }
        public string FiscalMark2 { get; set; }
    }

    public class BookletLookupItemsResult
    {
        public string Type { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Built on each read and never stored: Type "A" and Name "Main" give "A - Main"; C#
        /// concatenation treats null as empty, so if both are null the result is " - ".
        /// </summary>
        public string Text
        {
            get
            {
                return (Type + " - " + Name);
            }
        }
    }

    /// <summary>
    /// DateOfEntry, VacationUsedFrom and DateCalcLOS are non-nullable and read DateTime.MinValue
    /// when not set; the int day counts read 0, and the list fields are null unless assigned.
    /// </summary>
    public class VacationInfo
    {
        public string CalculationType { get; set; }
        public int Year { get; set; }
        public List<string> Employees { get; set; }
        public string CalculationCriteria { get; set; }
        public List<string> Departments { get; set; }
        public List<string> WorkingPlaces { get; set; }
        public List<string> WorkingStatuses { get; set; }
        public int VacationLOS { get; set; }
        public int Vacationjob { get; set; }
        public int VacationKids { get; set; }
        public int VacationDisab { get; set; }
        public int VacationCircum { get; set; }
        public int VacationAdditional { get; set; }
        public int VacationF1 { get; set; }
        public int VacationF2 { get; set; }
        public int VacationF3 { get; set; }
        public DateTime DateOfEntry { get; set; }
        public string DDZD { get; set; }
        public DateTime VacationUsedFrom { get; set; }
        public decimal VacationLastYr { get; set; }
        public bool RewritePeriod { get; set; }
        public bool IsDateEnd { get; set; }
        public DateTime DateCalcLOS { get; set; }
        public bool CanUpdateOwn { get; set; }
        public bool CanUpdateOthers { get; set; }
    }

    /// <summary>
    /// The dates and Months are nullable, so absent values stay null; PartialCalc reads false when
    /// omitted.
    /// </summary>
    public class VacationProportional
    {
        public string Worker { get; set; }
        public DateTime? DateEnter { get; set; }
        public DateTime? DateExit { get; set; }
        public DateTime? EmployedTo { get; set; }
        public int? Months { get; set; }
        public bool PartialCalc { get; set; }
    }

    /// <summary>
    /// Links one CostDrv string to one UserId, with Id as the row's own int.
    /// </summary>
    public class PaCostDrvTmUsers
    {
        public int Id { get; set; }
        public string CostDrv { get; set; }
        public int UserId { get; set; }
    }


}
