/*
 * Data-transfer shapes for the web API: list requests that add filters to PagedRequest or
 * PaMoveListRequest, paged results that add totals, and records for cash register, dashboard,
 * point-of-sale, fiscal, tax, task, settings and import data. None of the types has logic beyond
 * default values; the only computed member is CasesImportSortedData.Success. The import types come
 * in pairs of raw input (ProductImportData, SubjectImportData, CaseImportData) and sorted output
 * whose lists hold invalid rows and rows to insert or update. The product and subject sorted-data
 * lists start null, while the case import types create their lists empty, so null checks differ
 * between the two families.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Adds a document type, an upper date and an upper key to the paging fields of PagedRequest.
    /// DateTo is a plain DateTime, so a request that omits it carries DateTime.MinValue rather than
    /// null, and code reading it cannot tell an absent date from that value.
    /// </summary>
    public class PosMoveReceiptListRequest : PagedRequest
    {
        public string DocType { get; set; }

        public System.DateTime DateTo { get; set; }

        public string AcKeyTo { get; set; }
    }

    #pragma warning restore 1591
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// One line of a cash register document, held in PaCashReg.CashRegItems. AnNo is an int and
    /// Amount a decimal, so a missing value in the input arrives as 0, not null.
    /// </summary>
    public class PaCashRegItem
    {
        public string AcKey { get; set; }

        public int AnNo { get; set; }

        public string Name { get; set; }

        public string PayMethod { get; set; }

        public decimal Amount { get; set; }

        public string Dept { get; set; }

        public string LinkDoc { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Journal row for a cash register document. Year and DocNumber are ints here, while PaCashReg
    /// keeps DocYear and DocNumber as strings, so moving values between the two types needs a parse
    /// or format step.
    /// </summary>
    public class PaCashRegJournal
    {
        public string DocType { get; set; }

        public string DocTypeView { get; set; }

        public string DocTypeName { get; set; }

        public string YearNoDocType { get; set; }

        public string PaymentType { get; set; }

        public string Subject { get; set; }

        public System.DateTime Finished { get; set; }

        public decimal Amount { get; set; }

        public int Year { get; set; }

        public int DocNumber { get; set; }

        public string JournalId { get; set; }

        public string JournalIdView { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Header of a cash register document with its lines in CashRegItems. Date and Clerk are
    /// nullable, while Value and Paid are decimals that default to 0. CashRegItems has no
    /// initializer and stays null until assigned, so iterate it only after a null check.
    /// </summary>
    public class PaCashReg
    {
        public string Ackey { get; set; }

        public string DocType { get; set; }

        public string Type { get; set; }

        public Nullable<System.DateTime> Date { get; set; }

        public Nullable<int> Clerk { get; set; }

        public string DocYear { get; set; }

        public string DocNumber { get; set; }

        public string Status { get; set; }

        public decimal Value { get; set; }

        public string Paymethod { get; set; }

        public string Subject { get; set; }

        public decimal Paid { get; set; }

        public System.Collections.Generic.List<PaCashRegItem> CashRegItems { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Same shape as PaDashboardReceivableStructures. Delez is a double while the amounts in the
    /// other dashboard types are decimal, and C# will not mix the two in arithmetic without an
    /// explicit cast.
    /// </summary>
    public class PaDashboardObligationStructures
    {
        public int AnRowId { get; set; }

        public string Razredi { get; set; }

        public double Delez { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Same three members as PaDashboardSupplierObligations: one Subject with two decimal values,
    /// both 0 when unset.
    /// </summary>
    public class PaDashboardReceivablesBuyers
    {
        public string Subject { get; set; }

        public decimal Due { get; set; }

        public decimal Claim { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class PaDashboardReceivableStructures
    {
        public int AnRowId { get; set; }

        public string Razredi { get; set; }

        public double Delez { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// PaDashboardReoL and PaDashboardRL each wrap a single decimal Index and nothing more.
    /// </summary>
    public class PaDashboardReoL
    {
        public decimal Index { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class PaDashboardRL
    {
        public decimal Index { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Month is a string, so sorting rows by it orders text, not calendar months, unless the
    /// producer emits a form that sorts correctly as text.
    /// </summary>
    public class PaDashboardSalesByMonths
    {
        public string Month { get; set; }

        public decimal Value { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class PaDashboardSupplierObligations
    {
        public string Subject { get; set; }

        public decimal Due { get; set; }

        public decimal Claim { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class PaDashboardTopBuyers
    {
        public string Buyer { get; set; }

        public decimal PD { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Status and Verified are carried as strings, not as enums or bools, so a consumer compares
    /// them by text.
    /// </summary>
    public class PaDocTypeStatus
    {
        public string Id { get; set; }

        public string Status { get; set; }

        public string Verified { get; set; }

        public string Name { get; set; }
        public string TemplateValue { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Result of creating a document. Id is a non-nullable int that defaults to 0, and TaskId is
    /// null when no task is set. Error and AttachmentPaasErrors are separate, so a caller has to
    /// inspect both; the attachment list is null unless the producer assigns it.
    /// </summary>
    public class PaDocumentCreateResult
    {
        public string AcKey { get; set; }

        public Nullable<int> TaskId { get; set; }

        public int Id { get; set; }

        public System.Collections.Generic.List<CreateAttachmentError> AttachmentPaasErrors { get; set; }

        public string Error { get; set; }

        public PaDocumentStorage DocumentStorage { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class PagedClassificationRequest : PagedRequest
    {
        /// <summary>
        /// Nullable bool, giving three states: true, false, and null for a request that leaves it
        /// unset.
        /// </summary>
        public Nullable<bool> IsPrimary { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Adds one decimal total to the page data from PagedResult&lt;T&gt;. Nothing here derives
    /// SumAmount from the items; whoever builds the result sets it.
    /// </summary>
    public class PagedResultCashReg<T> : PagedResult<T>
    {
        public decimal SumAmount { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Three independent totals. Nothing here computes SumAmountWithVat from SumAmount and SumVat,
    /// so the producer must keep them consistent.
    /// </summary>
    public class PagedResultIssuedBills<T> : PagedResult<T>
    {
        public decimal SumAmount { get; set; }

        public decimal SumVat { get; set; }

        public decimal SumAmountWithVat { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class PaMeasurementUnit
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string InterCode { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class PaAssPack
    {
        public string Ident { get; set; }

        public string Name { get; set; }

        public string Packing { get; set; }

        public decimal Quantity { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Adds issued-bill filters to PaMoveListRequest. Clerk, Referent, IsFiscalized and both tax
    /// dates are nullable, so each can stay unset. DateTaxFrom and DateTaxTo are independent, so a
    /// request may carry only one end of the range. SubjectId, Buyers and Warehouse are null when
    /// not sent.
    /// </summary>
    public class IssuedBillsRequest : PaMoveListRequest
    {
        public string SubjectId { get; set; }

        public string Buyers { get; set; }

        public string Warehouse { get; set; }

        public Nullable<int> Clerk { get; set; }

        public Nullable<int> Referent { get; set; }

        public Nullable<bool> IsFiscalized { get; set; }

        public Nullable<System.DateTime> DateTaxTo { get; set; }

        public Nullable<System.DateTime> DateTaxFrom { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class PaPackaging
    {
        public string Packaging { get; set; }

        public decimal Quantity { get; set; }

        public decimal EndUserQuantity { get; set; }

        public decimal TotalWeight { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Twelve decimals in six material pairs (paper, glass, metal, plastic, wood, other). Each pair
    /// has a Domestic and a PackagingEndUser value, and all twelve default to 0.
    /// </summary>
    public class PaArsoPackaging
    {
        public decimal PaperDomestic { get; set; }

        public decimal PaperPackagingEndUser { get; set; }

        public decimal GlassDomestic { get; set; }

        public decimal GlassPackagingEndUser { get; set; }

        public decimal MetalDomestic { get; set; }

        public decimal MetalPackagingEndUser { get; set; }

        public decimal PlasticDomestic { get; set; }

        public decimal PlasticPackagingEndUser { get; set; }

        public decimal WoodDomestic { get; set; }

        public decimal WoodPackagingEndUser { get; set; }

        public decimal OtherDomestic { get; set; }

        public decimal OtherPackagingEndUser { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Enabled and Activated are bools here, whereas PosDevice carries its matching flags as
    /// strings.
    /// </summary>
    public class PaRefPosDevice
    {
        public int Id { get; set; }

        public string DeviceUid { get; set; }

        public int SiteId { get; set; }

        public string Password { get; set; }

        public string Description { get; set; }

        public bool Enabled { get; set; }

        public bool Activated { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// LastActivityUts is nullable, so a device with no recorded activity carries null. DeviceUid
    /// is the same kind of value that PaRefPosDevice holds.
    /// </summary>
    public class PaRefPosDeviceLastActivity
    {
        public string DeviceUid { get; set; }

        public string LastIpAddress { get; set; }

        public Nullable<System.DateTime> LastActivityUts { get; set; }

        public string LastActivityPath { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// One metadata entry of a task; TaskActionRequest.Metadata carries a list of these. Value is a
    /// string whatever Type holds, so typed values travel as text. MetadataId and
    /// ClassificationMetaQId default to 0 when not sent.
    /// </summary>
    public class PaTaskMetadata
    {
        public int MetadataId { get; set; }

        public string OutputName { get; set; }

        public string InputName { get; set; }

        public bool Obligatory { get; set; }

        public string Message { get; set; }

        public string Value { get; set; }

        public string Display { get; set; }

        public string Type { get; set; }

        public string Setter { get; set; }

        public int ClassificationMetaQId { get; set; }

        public string VarName { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// VAT is a decimal rate or amount carried as-is. Active is bool?, so a tax can be marked
    /// active, inactive, or left null.
    /// </summary>
    public class PaTax
    {
        public string VATCode { get; set; }

        public decimal VAT { get; set; }

        public string Name { get; set; }

        public string FiscalCode { get; set; }

        public string NameFisk { get; set; }

        public string EDocument { get; set; }

        public string Statement { get; set; }

        public Nullable<bool> Active { get; set; }

        public string VatcalcReceiver { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class PaSetItemListRequest : PagedRequest
    {
        public string Type { get; set; }

        public string Category { get; set; }

        public string SubCategory { get; set; }

        public string MeasurementUnit { get; set; }

        public string SupplierId { get; set; }

        /// <summary>
        /// Non-nullable int, so an omitted status arrives as 0 and cannot be told apart from an
        /// explicit 0. The string filters above it are null when not sent.
        /// </summary>
        public int Status { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class PaSetItemCategory
    {
        public string Id { get; set; }

        public string VATCode { get; set; }

        public string Name { get; set; }

        public string SetOfItem { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Defaults to false, so an instance built without setting it reads as inactive.
        /// </summary>
        public bool IsActive { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class PaSetItemType
    {
        public string Id { get; set; }

        public string Type { get; set; }

        public string Name { get; set; }

        public string FullView { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// A fiscal work place record. StartDate is a non-nullable DateTime that defaults to
    /// DateTime.MinValue, while CloseDate, RegTime and Clerk are nullable. TimeOut defaults to 0,
    /// and IsMobile, IsActive and IsRegistered default to false.
    /// </summary>
    public class PaFiscalWorkPlace
    {
        public string AcWorkPlace { get; set; }
        public string Name { get; set; }

        public string QId { get; set; }

        public string Description { get; set; }

        public bool IsMobile { get; set; }

        public string MobileType { get; set; }

        public string Street { get; set; }

        public string HouseNumber { get; set; }

        public string HouseNumberAdditional { get; set; }

        public string City { get; set; }

        public string Post { get; set; }

        public string MunicipId { get; set; }

        public string Municip { get; set; }

        public string CadastralNumber { get; set; }

        public string CadastralBuildingNumber { get; set; }

        public string CadastralSectionNumber { get; set; }

        public bool IsActive { get; set; }

        public int TimeOut { get; set; }

        public string SpecialPurpose { get; set; }

        public string Note { get; set; }

        public bool IsRegistered { get; set; }

        public System.DateTime StartDate { get; set; }

        public Nullable<System.DateTime> CloseDate { get; set; }

        public string OtherType { get; set; }

        public string WorkTime { get; set; }

        public Nullable<int> Clerk { get; set; }

        public string ClerkName { get; set; }

        public Nullable<System.DateTime> RegTime { get; set; }

        public string ENUCode { get; set; }

        public string VATCode { get; set; }

        public string WorkPlaceCode { get; set; }

        public string ERPCode { get; set; }

        public string ERPDeveloperCode { get; set; }

        public string ENUType { get; set; }

        public string TCRCode { get; set; }

        public string CloseType { get; set; }

        public string Currency { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// IsActivated, IsEnabled, IsFiscalCertDownloaded and IsMasterDevice are strings rather than
    /// bools, so consumers compare text. LastChangeTime and LastSync hold typed dates, while
    /// LastChangeDate and LastSyncDate are strings beside them. Nothing here keeps each pair in
    /// step.
    /// </summary>
    public class PosDevice
    {
        public int DeviceId { get; set; }

        public string CompanyUnitId { get; set; }

        public string CompanyUnitName { get; set; }

        public string Description { get; set; }

        public int DeviceNumber { get; set; }

        public string IsActivated { get; set; }

        public string IsEnabled { get; set; }

        public string IsFiscalCertDownloaded { get; set; }

        public string DevicePassword { get; set; }

        public string IsMasterDevice { get; set; }

        public System.DateTime LastChangeTime { get; set; }

        public Nullable<System.DateTime> LastSync { get; set; }
        public string LastChangeDate { get; set; }
        public string LastSyncDate { get; set; }

        public string DeviceType { get; set; }

        public string DocType { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class ProductImportData
    {
        /// <summary>
        /// No initializer, so Products is null until assigned.
        /// </summary>
        public System.Collections.Generic.List<ImportProduct> Products { get; set; }       
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Both ids are non-nullable ints, so an omitted one arrives as 0.
    /// </summary>
    public class RedirectTaskRequest
    {
        public int TaskId { get; set; }

        public int UserId { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class SettingsFilterModel
    {
        public string Name { get; set; }

        public string DocType { get; set; }

        public string TextValue { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// WebApiUrl and PaasApi are plain strings, not Uri, so nothing in this type checks their form.
    /// </summary>
    public class Site
    {
        public int Id { get; set; }

        public string DomainName { get; set; }

        public string WebApiUrl { get; set; }

        public string PaasApi { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class SubjectImportData
    {
        /// <summary>
        /// No initializer, so Subjects is null until assigned.
        /// </summary>
        public System.Collections.Generic.List<ImportSubject> Subjects { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Output of sorting imported products. ProcessingSuccess, ErrorMessage and Errors report the
    /// run, and the three product lists split the rows. None of the lists is initialized, so each
    /// is null unless the producer assigns it.
    /// </summary>
    public class ProductsImportSortedData
    {
        public bool ProcessingSuccess { get; set; }

        public string ErrorMessage { get; set; }

        public System.Collections.Generic.List<string> Errors { get; set; }

        public System.Collections.Generic.List<ImportProduct> InvalidProducts { get; set; }

        public System.Collections.Generic.List<ImportProduct> ProductsToInsert { get; set; }

        public System.Collections.Generic.List<ImportProduct> ProductsToUpdate { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Company details together with build, database and fiscal settings. FiscalGtin, FiscalDate,
    /// FiscalDateNew, WebBuildTime, AnMfatokenLen and AnMfavalidHours are nullable. IsVATObligee,
    /// IsLPFREnabled, IsFiscaliseTip and MaxCashPayment are value types that default to false or 0.
    /// </summary>
    public class CompanySettings
    {
        public string CompanyId { get; set; }

        public string CompanyName { get; set; }

        public string CompanyAddress { get; set; }

        public string CompanyRegistrationNumber { get; set; }

        public string CompanyTaxNumber { get; set; }

        public string CompanyHeadquarters { get; set; }

        public string CompanyTown { get; set; }

        public string CompanyTownZipCode { get; set; }

        public string CompanyPhoneNumber { get; set; }

        public string CompanyFaxNumber { get; set; }

        public string CompanyEmail { get; set; }

        public string CompanyMainActivityCode { get; set; }

        public string CompanyDirector { get; set; }

        public string CompanyContactPerson { get; set; }

        public string CompanyContactPersonPhone { get; set; }

        public string CompanyContactPersonFax { get; set; }

        public string CompanyContactPersonEmail { get; set; }

        public string CompanyLogo { get; set; }

        public bool IsVATObligee { get; set; }

        public string CountryCode { get; set; }

        public string CompanyPrtTextA { get; set; }

        public string CompanyPrtTextB { get; set; }

        public string WebBuildVersion { get; set; }

        public string WebBuildVersionView { get; set; }

        public string WebBuildRevision { get; set; }

        public Nullable<System.DateTime> WebBuildTime { get; set; }

        public int DbBuildVersion { get; set; }

        public string DbBuildVersionView { get; set; }

        public int Revision { get; set; }

        public string DatabaseName { get; set; }

        public string ServerName { get; set; }

        public string Legislation { get; set; }

        public string CollationServer { get; set; }

        public string CollationDb { get; set; }


        public string FiscalServer { get; set; }


        public Nullable<int> FiscalGtin { get; set; }

        public string FiscalTaxServer { get; set; }

        public string FiscalCheckConnectionServer { get; set; }

        public bool IsLPFREnabled { get; set; }

        public Nullable<System.DateTime> FiscalDate { get; set; }

        public Nullable<System.DateTime> FiscalDateNew { get; set; }

        public string GoogleApiKey { get; set; }

        public bool IsFiscaliseTip { get; set; }

        public decimal MaxCashPayment { get; set; }

        public string Branch { get; set; }

        public string Commit { get; set; }

        /// <summary>
        /// A byte?, so a set value lies between 0 and 255; a larger number cannot be stored here.
        /// </summary>
        public Nullable<byte> AnMfatokenLen { get; set; }

        public Nullable<decimal> AnMfavalidHours { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Same shape as ProductsImportSortedData, but for ImportSubject. Its lists likewise start
    /// null.
    /// </summary>
    public class SubjectsImportSortedData
    {
        public bool ProcessingSuccess { get; set; }

        public string ErrorMessage { get; set; }

        public System.Collections.Generic.List<string> Errors { get; set; }

        public System.Collections.Generic.List<ImportSubject> InvalidSubjects { get; set; }

        public System.Collections.Generic.List<ImportSubject> SubjectsToInsert { get; set; }

        public System.Collections.Generic.List<ImportSubject> SubjectsToUpdate { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Model for processing data for imports cases
    /// </summary>
    public class ImportCase
    {
        public int Id { get; set; }

        public string ExternalId { get; set; }

        public string RefNum { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Starts as "T" whenever an ImportCase is created, including by a deserializer that finds
        /// no Active value in the input.
        /// </summary>
        public string Active { get; set; } = "T";

        public string OurParties { get; set; }

        public string OppositeParties { get; set; }

        public string CaseJudge { get; set; }

        public string AdministrativeBody { get; set; }

        public string Court { get; set; }

        /// <summary>
        /// Null when the input gives no value, as opposed to an explicit 0.
        /// </summary>
        public decimal? DisputeValue { get; set; }

        /// <summary>
        /// DateStart and DateEnd are strings, unlike DateCreated. Whatever later parses them
        /// decides the accepted format, and a malformed value is not rejected when the object is
        /// deserialized.
        /// </summary>
        public string DateStart { get; set; }

        public string DateEnd { get; set; }

        /// <summary>
        /// Separate from ErrorMessages: adding a message does not set it, so code that fills
        /// ErrorMessages must set HasErrors as well.
        /// </summary>
        public bool HasErrors { get; set; }

        /// <summary>
        /// Starts as an empty list, so messages can be added without a null check.
        /// </summary>
        public System.Collections.Generic.List<string> ErrorMessages { get; set; } = new System.Collections.Generic.List<string>();

        public string CaseNumber { get; set; }

        public string Status { get; set; }

        public string Note { get; set; }

        public DateTime? DateCreated { get; set; }


        #region Additional

        /// <summary>
        /// CourtId and CourtNo are nullable ints and stay null when the input does not provide
        /// them.
        /// </summary>
        public int? CourtId { get; set; }

        public int? CourtNo { get; set; }

        public string Currency { get; set; }

        public string DocType { get; set; }

        #endregion

        public string ServiceItem { get; set; }
    }

    /// <summary>
    /// Model for processing data for import main data
    /// </summary>
    public class CaseImportData
    {
        /// <summary>
        /// Starts empty, so an import with no cases has Cases.Count of 0 rather than a null list.
        /// </summary>
        public List<ImportCase> Cases { get; set; } = new List<ImportCase>();

    }

    /// <summary>
    /// Request model for bulk case import
    /// </summary>
    public class CaseImportRequest
    {
        /// <summary>
        /// Same shape as CaseImportData.Cases and likewise starts empty.
        /// </summary>
        public List<ImportCase> Cases { get; set; } = new List<ImportCase>();


    }

    /// <summary>
    /// Response model for bulk case import
    /// </summary>
    public class CaseImportResponse
    {

        /// <summary>
        /// The counts below are independent ints. Nothing ties TotalCases to Cases.Count,
        /// SuccessfulCases plus FailedCases to TotalCases, or TotalInserted plus TotalUpdated to
        /// TotalProcessed. For example, a producer reporting 10 cases with 7 successes must set
        /// FailedCases to 3 itself.
        /// </summary>
        public bool Success { get; set; }

        public string ErrorMessage { get; set; }

        public List<ImportCase> Cases { get; set; } = new List<ImportCase>();

        public List<string> Errors { get; set; } = new List<string>();

        public int TotalCases { get; set; }

        public int SuccessfulCases { get; set; }

        public int FailedCases { get; set; }

        public int TotalProcessed { get; set; }

        public int TotalInserted { get; set; }

        public int TotalUpdated { get; set; }

        /// <summary>
        /// Starts empty, like the other lists in this response.
        /// </summary>
        public List<string> ProcessedCases { get; set; } = new List<string>();
    }

    /// <summary>
    /// Validation result for case import
    /// </summary>
    public class CaseImportValidationResult
    {
        public bool Success { get; set; }

        /// <summary>
        /// Stored, not derived from GlobalErrors.Count or from the cases' ErrorMessages, so it is
        /// only as accurate as the code that sets it.
        /// </summary>
        public int ErrorCount { get; set; }

        public List<ImportCase> ValidatedCases { get; set; } = new List<ImportCase>();

        public List<string> GlobalErrors { get; set; } = new List<string>();
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class CasesImportSortedData
    {
        public bool ProcessingSuccess { get; set; }

        /// <summary>
        /// Has no setter and just returns ProcessingSuccess, so the two always agree. Serializers
        /// write it out but cannot set it when reading.
        /// </summary>
        public bool Success { get { return ProcessingSuccess; } }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Unlike the case request and response types, these lists have no initializer and are null
        /// unless assigned.
        /// </summary>
        public System.Collections.Generic.List<string> Errors { get; set; }

        public System.Collections.Generic.List<ImportCase> InvalidCases { get; set; }

        public System.Collections.Generic.List<ImportCase> CasesToInsert { get; set; }

        public System.Collections.Generic.List<ImportCase> CasesToUpdate { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class TaskActionRequest
    {
        /// <summary>
        /// One ActionName with a list of TaskIds, so a single request can name several tasks.
        /// SubjectId is nullable, while WorkerId is not and defaults to 0. ScanData, Metadata and
        /// TaskIds are null unless sent.
        /// </summary>
        public string ActionName { get; set; }

        public System.Collections.Generic.List<int> TaskIds { get; set; }

        public Nullable<int> SubjectId { get; set; }

        public string Comment { get; set; }

        public int WorkerId { get; set; }

        public ScanTaskAction ScanData { get; set; }

        public System.Collections.Generic.List<PaTaskMetadata> Metadata { get; set; }

        public string Location { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class ScanTaskAction
    {
        public string DocType { get; set; }

        public string SubjectId { get; set; }

        public string SubjectName { get; set; }

        public string WarehouseId { get; set; }

        public string DepartmentId { get; set; }

        /// <summary>
        /// Evaluated when the object is built: an instance created at 15:42 gets 00:00 of that same
        /// local day. A deserialized request that omits ScanDate therefore carries the receiving
        /// machine's current date.
        /// </summary>
        public System.DateTime ScanDate { get; set; } = DateTime.Now.Date;
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class IdentificationNumberCheckRequest
    {
        public string IdentificationNumber { get; set; }

        public string PrsnToIgnore { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderStatusResponse
    {
        public string Name { get; set; }

        public string Change { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class VATCheckRequest
    {
        public string VAT { get; set; }

        public string SubjectToIgnore { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class GetByIdRequest
    {
        public string Id { get; set; }
    }
}

namespace LanreVex.WebApi.Contracts
{
    public class SubjectUpdateData
    {
        /// <summary>
        /// Subject, UserId and Error are public fields, not properties. System.Text.Json skips
        /// public fields unless IncludeFields is enabled, while Newtonsoft.Json includes them, so
        /// the serializer in use decides whether they are transferred.
        /// </summary>
        public PaSubject Subject;

        public int UserId;

        public string Error;
    }
}
