using System.Web;

namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    /// <summary>
    /// Simple class contains the localized strings for properties
    /// </summary>
    public static partial class Loc
    {

        /// <summary>
        /// The key is the property name in lower case. Other properties here follow the same
        /// pattern, so a renamed property keeps working only if its key string still matches the
        /// stored entry.
        /// </summary>
        public static string CompiledService => GetTranslation("compiledservice");

        /// <summary>
        /// Composite Goods
        /// </summary>
        public static string CompositeGoods => GetTranslation("compositegoods");

        /// <summary>
        /// Confirm
        /// </summary>
        public static string Confirm => GetTranslation("confirm");

        /// <summary>
        /// Confirm and Create Tasks
        /// </summary>
        public static string ConfirmAndCreateTasks => GetTranslation("confirmandcreatetasks");

        /// <summary>
        /// Because this is expression-bodied, GetTranslation runs on every read, so the text
        /// follows the language of the user reading it. Copying the value into a static field would
        /// freeze it in whichever language was read first.
        /// </summary>
        public static string ConfirmDeleteItemMessage => GetTranslation("confirmdeleteitemmessage");

        /// <summary>
        /// Confirm Document
        /// </summary>
        public static string ConfirmDocument => GetTranslation("confirmdocument");

        /// <summary>
        /// Confirmed
        /// </summary>
        public static string Confirmed => GetTranslation("confirmed");

        /// <summary>
        /// Confirm Received Bills
        /// </summary>
        public static string ConfirmReceivedBills => GetTranslation("confirmreceivedbills");

        /// <summary>
        /// Do you wish to save the changes
        /// </summary>
        public static string ConfirmSaveChangesMessage => GetTranslation("confirmsavechangesmessage");

        /// <summary>
        /// Are you sure you want to confirm and create tasks?
        /// </summary>
        public static string ConfirmTask => GetTranslation("confirmtask");

        /// <summary>
        /// Connection check failed.
        /// </summary>
        public static string ConnectionCheckFailed => GetTranslation("connectioncheckfailed");

        /// <summary>
        /// Connection check success.
        /// </summary>
        public static string ConnectionCheckSuccess => GetTranslation("connectionchecksuccess");

        /// <summary>
        /// Connection with the server must be established before you can initialize synchronization.
        /// </summary>
        public static string ConnectionWithTheServerMustBeEstablishedBeforeYouCanInitializeSynchronization => GetTranslation("connectionwiththeservermustbeestablishedbeforeyoucaninitializesynchronization");

        /// <summary>
        /// Consumption Tax
        /// </summary>
        public static string ConsumptionTax => GetTranslation("consumptiontax");

        /// <summary>
        /// Contract place/date
        /// </summary>
        public static string ContractPlaceDate => GetTranslation("contractplacedate");

        /// <summary>
        /// Contributions
        /// </summary>
        public static string Contributions => GetTranslation("contributions");

        /// <summary>
        /// Contributions from salary
        /// </summary>
        public static string ContributionsFromSalary => GetTranslation("contributionsfromsalary");

        /// <summary>
        /// Contributions to salary
        /// </summary>
        public static string ContributionsToSalary => GetTranslation("contributionstosalary");

        /// <summary>
        /// conversion factor
        /// </summary>
        public static string ConversionFactor => GetTranslation("conversionfactor");

        /// <summary>
        /// conversion unit
        /// </summary>
        public static string ConversionUnit => GetTranslation("conversionunit");

        /// <summary>
        /// Cookies
        /// </summary>
        public static string Cookies => GetTranslation("cookies");

        /// <summary>
        /// Copy Number
        /// </summary>
        public static string CopyNumber => GetTranslation("copynumber");

        /// <summary>
        /// CostCarrier
        /// </summary>
        public static string CostCarrier => GetTranslation("costcarrier");

        /// <summary>
        /// CostCenter
        /// </summary>
        public static string CostCenter => GetTranslation("costcenter");

        /// <summary>
        /// Countries
        /// </summary>
        public static string Countries => GetTranslation("countries");

        /// <summary>
        /// Country
        /// </summary>
        public static string Country => GetTranslation("country");

        /// <summary>
        /// Create
        /// </summary>
        public static string Create => GetTranslation("create");

        /// <summary>
        /// A problem with creating cash register journal was encountered.
        /// </summary>
        public static string CreateCashRegJournalError => GetTranslation("createcashregjournalerror");

        /// <summary>
        /// Create Customs Tariff
        /// </summary>
        public static string CreateCustomsTariff => GetTranslation("createcustomstariff");

        /// <summary>
        /// Create Journal
        /// </summary>
        public static string CreateJournal => GetTranslation("createjournal");

        /// <summary>
        /// Create new accounting type
        /// </summary>
        public static string CreateNewAccountingType => GetTranslation("createnewaccountingtype");

        /// <summary>
        /// Create new classification
        /// </summary>
        public static string CreateNewClassification => GetTranslation("createnewclassification");

        /// <summary>
        /// Create new data-link
        /// </summary>
        public static string CreateNewDatalink => GetTranslation("createnewdatalink");

        /// <summary>
        /// Create new document text
        /// </summary>
        public static string CreateNewDocumentText => GetTranslation("createnewdocumenttext");

        /// <summary>
        /// Create new document type
        /// </summary>
        public static string CreateNewDocumentType => GetTranslation("createnewdocumenttype");

        /// <summary>
        /// Add or update new employee
        /// </summary>
        public static string CreateNewEmployee => GetTranslation("createnewemployee");

        /// <summary>
        /// Create new group
        /// </summary>
        public static string CreateNewGroup => GetTranslation("createnewgroup");

        /// <summary>
        /// Create new invoice
        /// </summary>
        public static string CreateNewInvoice => GetTranslation("createnewinvoice");

        /// <summary>
        /// Create new unit of measure
        /// </summary>
        public static string CreateNewMeasureUnit => GetTranslation("createnewmeasureunit");

        /// <summary>
        /// Create new primary classification
        /// </summary>
        public static string CreateNewPrimaryClassif => GetTranslation("createnewprimaryclassif");

        /// <summary>
        /// Create new product
        /// </summary>
        public static string CreateNewProduct => GetTranslation("createnewproduct");

        /// <summary>
        /// Create new product category
        /// </summary>
        public static string CreateNewProductCategory => GetTranslation("createnewproductcategory");

        /// <summary>
        /// Create new product type
        /// </summary>
        public static string CreateNewProductType => GetTranslation("createnewproducttype");

        /// <summary>
        /// Create new secondary classification
        /// </summary>
        public static string CreateNewSecondaryClassif => GetTranslation("createnewsecondaryclassif");

        /// <summary>
        /// Create new business partner
        /// </summary>
        public static string CreateNewSubject => GetTranslation("createnewsubject");

        /// <summary>
        /// Create new type
        /// </summary>
        public static string CreateNewType => GetTranslation("createnewtype");

        /// <summary>
        /// Create new user account
        /// </summary>
        public static string CreateNewUser => GetTranslation("createnewuser");

        /// <summary>
        /// Create price change
        /// </summary>
        public static string CreatePriceChange => GetTranslation("createpricechange");

        /// <summary>
        /// Credit created based on document
        /// </summary>
        public static string CreditCreatedBasedOnDocument => GetTranslation("creditcreatedbasedondocument");

        /// <summary>
        /// Credited
        /// </summary>
        public static string Credited => GetTranslation("credited");

        /// <summary>
        /// Currency
        /// </summary>
        public static string Currency => GetTranslation("currency");

        /// <summary>
        /// Currency Date
        /// </summary>
        public static string CurrencyDate => GetTranslation("currencydate");

        /// <summary>
        /// Currency Sign Left Side
        /// </summary>
        public static string CurrencySignLeft => GetTranslation("currencysignleft");

        /// <summary>
        /// Currency Sign Right Side
        /// </summary>
        public static string CurrencySignRight => GetTranslation("currencysignright");

        /// <summary>
        /// Current Pantheon editor version is {0}. Device synchronization is supported from version {1}.
        /// </summary>
        public static string CurrentPantheonVersionIsXxxSynchronizationIsSupportedFromYyy => GetTranslation("currentpantheonversionisxxxsynchronizationissupportedfromyyy");

        /// <summary>
        /// Current Password
        /// </summary>
        public static string CurrentPassword => GetTranslation("currentpassword");

        /// <summary>
        /// Current Stock Overview
        /// </summary>
        public static string CurrentStockOverview => GetTranslation("currentstockoverview");

        /// <summary>
        /// CustomDate
        /// </summary>
        public static string CustomDate => GetTranslation("customdate");

        /// <summary>
        /// Customer
        /// </summary>
        public static string Customer => GetTranslation("customer");

        /// <summary>
        /// Customs
        /// </summary>
        public static string Customs => GetTranslation("customs");

        /// <summary>
        /// Customs Tariff
        /// </summary>
        public static string CustomsTariff => GetTranslation("customstariff");

        /// <summary>
        /// Customs Tariff Rate
        /// </summary>
        public static string CustomsTariffRate => GetTranslation("customstariffrate");

        /// <summary>
        /// Customs Tariffs
        /// </summary>
        public static string CustomsTariffs => GetTranslation("customstariffs");

        /// <summary>
        /// The "NavMenu" suffix keeps this key apart from a plain "dashboard" key. A navigation
        /// label can then be worded differently from a page title.
        /// </summary>
        public static string DashboardNavMenu => GetTranslation("dashboardnavmenu");

        /// <summary>
        /// The mailbox and import-type keys below follow the same pattern: each key is its property
        /// name in lower case.
        /// </summary>
        public static string Mailboxes => GetTranslation("mailboxes");
        /// <summary>
        /// Key "mailboxbasicdata". Its casing must stay all lower case to match the other keys in
        /// this file.
        /// </summary>
        public static string MailboxBasicData => GetTranslation("mailboxbasicdata");
        /// <summary>
        /// Key "newmailbox" is separate from "mailboxes", so the singular and plural forms can be
        /// translated on their own.
        /// </summary>
        public static string NewMailbox => GetTranslation("newmailbox");
        /// <summary>
        /// Key "importmailboxes". This is a different entry from the generic import texts further
        /// down.
        /// </summary>
        public static string ImportMailboxes => GetTranslation("importmailboxes");
        /// <summary>
        /// Key "importtype". The two keys that follow extend this prefix.
        /// </summary>
        public static string ImportType => GetTranslation("importtype");
        /// <summary>
        /// "importtypeadding" and "importtypeaddedit" are separate keys. Adding and editing can
        /// therefore show different texts.
        /// </summary>
        public static string ImportTypeAdding => GetTranslation("importtypeadding");

        /// <summary>
        /// Key "importtypeaddedit". Renaming this property does not rename the stored key, because
        /// the key is a separate string literal.
        /// </summary>
        public static string ImportTypeAddEdit => GetTranslation("importtypeaddedit");

        /// <summary>
        /// Key "downloadfromserver". It is read on every access like the rest, so no per-language
        /// value is held here.
        /// </summary>
        public static string DownloadFromServer => GetTranslation("downloadfromserver");

        /// <summary>
        /// Import into codebook
        /// </summary>
        public static string ImportIntoCodebook => GetTranslation("importintocodebook");

        /// <summary>
        /// Import daily wages
        /// </summary>
        public static string ImportDailyWages => GetTranslation("importdailywages");

        /// <summary>
        /// Import workflow definition
        /// </summary>
        public static string ImportWorkflowDefinition => GetTranslation("importworkflowdefinition");

        /// <summary>
        /// Data
        /// </summary>
        public static string Data => GetTranslation("data");

        /// <summary>
        /// The five DataDelete keys share the "datadelete" prefix. This keeps the texts for the
        /// account data deletion flow grouped together in the translation store.
        /// </summary>
        public static string DataDelete => GetTranslation("datadelete");
        /// <summary>
        /// Key "datadeletecompleted". It sits in its own entry apart from the confirmation text.
        /// </summary>
        public static string DataDeleteCompleted => GetTranslation("datadeletecompleted");
        /// <summary>
        /// Key "datadeleteconfirm". It is separate from "deleteinvoiceconfirm" and
        /// "confirmdeleteitemmessage", so each prompt can be worded on its own.
        /// </summary>
        public static string DataDeleteConfirm => GetTranslation("datadeleteconfirm");
        /// <summary>
        /// Key "datadeletedescription".
        /// </summary>
        public static string DataDeleteDescription => GetTranslation("datadeletedescription");
        /// <summary>
        /// Key "datadeleteemailalreadysent". It is separate from "emailresend", so the notice and
        /// the action label do not share wording.
        /// </summary>
        public static string DataDeleteEmailAlreadySent => GetTranslation("datadeleteemailalreadysent");

        /// <summary>
        /// Automatically import data
        /// </summary>
        public static string DataImportAllowAutoData => GetTranslation("dataimportallowautodata");

        /// <summary>
        /// Allow add
        /// </summary>
        public static string DataImportAllowInsert => GetTranslation("dataimportallowinsert");

        /// <summary>
        /// Allow update
        /// </summary>
        public static string DataImportAllowUpdate => GetTranslation("dataimportallowupdate");


        /// <summary>
        /// Automatically imported items
        /// </summary>
        public static string DataImportAutoImportedItems => GetTranslation("dataimportautoimporteditems");

        /// <summary>
        /// Data is not available or is not presented in the right form.
        /// </summary>
        public static string DataImportDataNotAvailable => GetTranslation("dataimportdatanotavailable");

        /// <summary>
        /// Import data error
        /// </summary>
        public static string DataImportError => GetTranslation("dataimporterror");

        /// <summary>
        /// Import data error details
        /// </summary>
        public static string DataImportErrorDetails => GetTranslation("dataimporterrordetails");

        /// <summary>
        /// Import file
        /// </summary>
        public static string DataImportFile => GetTranslation("dataimportfile");

        /// <summary>
        /// Import
        /// </summary>
        public static string DataImportImport => GetTranslation("dataimportimport");

        /// <summary>
        /// Imported items
        /// </summary>
        public static string DataImportImportedItems => GetTranslation("dataimportimporteditems");

        /// <summary>
        /// Next
        /// </summary>
        public static string DataImportNext => GetTranslation("dataimportnext");

        /// <summary>
        /// Primary key
        /// </summary>
        public static string DataImportPrimaryKey => GetTranslation("dataimportprimarykey");

        /// <summary>
        /// Active
        /// </summary>
        public static string DataImportProperty_Active => GetTranslation("dataimportproperty_active");

        /// <summary>
        /// MeasureName
        /// </summary>
        public static string DataImportProperty_MeasureName => GetTranslation("dataimportproperty_measurename");

        /// <summary>
        /// MinStock
        /// </summary>
        public static string DataImportProperty_MinStock => GetTranslation("dataimportproperty_minstock");

        /// <summary>
        /// PriceWithoutTax
        /// </summary>
        public static string DataImportProperty_PriceWithoutTax => GetTranslation("dataimportproperty_pricewithouttax");

        /// <summary>
        /// PriceWithTax
        /// </summary>
        public static string DataImportProperty_PriceWithTax => GetTranslation("dataimportproperty_pricewithtax");

        /// <summary>
        /// ProductCategoryName
        /// </summary>
        public static string DataImportProperty_ProductCategoryName => GetTranslation("dataimportproperty_productcategoryname");

        /// <summary>
        /// ProductUniqueName
        /// </summary>
        public static string DataImportProperty_ProductUniqueName => GetTranslation("dataimportproperty_productuniquename");

        /// <summary>
        /// TaxRate
        /// </summary>
        public static string DataImportProperty_TaxRate => GetTranslation("dataimportproperty_taxrate");

        /// <summary>
        /// Save import settings
        /// </summary>
        public static string DataImportSaveSettings => GetTranslation("dataimportsavesettings");

        /// <summary>
        /// Save settings name
        /// </summary>
        public static string DataImportSaveSettingsName => GetTranslation("dataimportsavesettingsname");

        /// <summary>
        /// Select active and connect data
        /// </summary>
        public static string DataImportSelectAndConnectData => GetTranslation("dataimportselectandconnectdata");

        /// <summary>
        /// Select import file
        /// </summary>
        public static string DataImportSelectImportFile => GetTranslation("dataimportselectimportfile");

        /// <summary>
        /// Select import settings and import file
        /// </summary>
        public static string DataImportSelectImportSettingsAndFile => GetTranslation("dataimportselectimportsettingsandfile");

        /// <summary>
        /// Select saved settings to apply or click next to continue
        /// </summary>
        public static string DataImportSelectSettings => GetTranslation("dataimportselectsettings");

        /// <summary>
        /// Settings
        /// </summary>
        public static string DataImportSettings => GetTranslation("dataimportsettings");

        /// <summary>
        /// Source field
        /// </summary>
        public static string DataImportSourceFiled => GetTranslation("dataimportsourcefiled");

        /// <summary>
        /// Step 3 of 3
        /// </summary>
        public static string DataImportStepDataSelect => GetTranslation("dataimportstepdataselect");

        /// <summary>
        /// Step 1 of 3
        /// </summary>
        public static string DataImportStepFileImport => GetTranslation("dataimportstepfileimport");

        /// <summary>
        /// Step 4 of 4
        /// </summary>
        public static string DataImportStepResult => GetTranslation("dataimportstepresult");

        /// <summary>
        /// Step 2 of 3
        /// </summary>
        public static string DataImportStepSettings => GetTranslation("dataimportstepsettings");

        /// <summary>
        /// Import successfull
        /// </summary>
        public static string DataImportSuccessfull => GetTranslation("dataimportsuccessfull");

        /// <summary>
        /// Import successfull with some errors
        /// </summary>
        public static string DataImportSuccseffullWithErrors => GetTranslation("dataimportsuccseffullwitherrors");

        /// <summary>
        /// Target field
        /// </summary>
        public static string DataImportTargetField => GetTranslation("dataimporttargetfield");

        /// <summary>
        /// Import
        /// </summary>
        public static string DataImportTitle => GetTranslation("dataimporttitle");

        /// <summary>
        /// Telbevia Pantheon&nbsp;Terms of Use
        /// </summary>
        public static string TelbeviaPantheonTermsOfUse => GetTranslation("telbeviapantheontermsofuse");

        /// <summary>
        /// The link target is fetched through GetTranslation like any label. That lets each
        /// language point to its own terms page, and the value is read per user rather than fixed.
        /// </summary>
        public static string TelbeviaPantheonTermsOfUseUrl => GetTranslation("telbeviapantheontermsofuseurl");

        /// <summary>
        /// Data source
        /// </summary>
        public static string DataSource => GetTranslation("datasource");

        /// <summary>
        /// Date
        /// </summary>
        public static string Date => GetTranslation("date");

        /// <summary>
        /// Date change
        /// </summary>
        public static string DateChange => GetTranslation("datechange");

        /// <summary>
        /// Due Date
        /// </summary>
        public static string DateDue => GetTranslation("datedue");

        /// <summary>
        /// Date format
        /// </summary>
        public static string DateFormat => GetTranslation("dateformat");

        /// <summary>
        /// Date from
        /// </summary>
        public static string DateFrom => GetTranslation("datefrom");

        /// <summary>
        /// Date of Arrival
        /// </summary>
        public static string DateOfArrival => GetTranslation("dateofarrival");

        /// <summary>
        /// Date of Departure
        /// </summary>
        public static string DateOfDeparture => GetTranslation("dateofdeparture");

        /// <summary>
        /// Key "dateofissue". The key is the property name in lower case, as elsewhere in the file.
        /// </summary>
        public static string DateOfIssue => GetTranslation("dateofissue");

        /// <summary>
        /// Key "dateofpayment".
        /// </summary>
        public static string DateOfPayment => GetTranslation("dateofpayment");

        /// <summary>
        /// Date of service/incurrence
        /// </summary>
        public static string DateOfService => GetTranslation("dateofservice");

        /// <summary>
        /// Date of service
        /// </summary>
        public static string DateOfServiceShort => GetTranslation("dateofserviceshort");


        /// <summary>
        /// Date tax
        /// </summary>
        public static string DateTax => GetTranslation("datetax");

        /// <summary>
        /// DateTimeFormat
        /// </summary>
        public static string DateTimeFormat => GetTranslation("datetimeformat");

        /// <summary>
        /// DateTimeFormat - full
        /// </summary>
        public static string DateTimeFormatFull => GetTranslation("datetimeformatfull");

        /// <summary>
        /// Day
        /// </summary>
        public static string Day => GetTranslation("day");

        /// <summary>
        /// User ID
        /// </summary>
        public static string DbUserId => GetTranslation("dbuserid");

        /// <summary>
        /// User password
        /// </summary>
        public static string DbUserPassword => GetTranslation("dbuserpassword");

        /// <summary>
        /// Deactivate selected devices
        /// </summary>
        public static string DeactivateDevice => GetTranslation("deactivatedevice");

        /// <summary>
        /// Are you sure you want to deactivate these devices?
        /// </summary>
        public static string DeactivationMessage => GetTranslation("deactivationmessage");

        /// <summary>
        /// Dec
        /// </summary>
        public static string Dec => GetTranslation("dec");

        /// <summary>
        /// December
        /// </summary>
        public static string December => GetTranslation("december");

        /// <summary>
        /// deductions
        /// </summary>
        public static string Deductions => GetTranslation("deductions");

        /// <summary>
        /// Default document text key
        /// </summary>
        public static string DefaultDocumentsTabTitle => GetTranslation("defaultdocumentstabtitle");

        /// <summary>
        /// note
        /// </summary>
        public static string DefaultNote => GetTranslation("defaultnote");

        /// <summary>
        /// quantity
        /// </summary>
        public static string DefaultQuantity => GetTranslation("defaultquantity");

        /// <summary>
        /// Defaults
        /// </summary>
        public static string DefaultSettings => GetTranslation("defaultsettings");

        /// <summary>
        /// Delete
        /// </summary>
        public static string Delete => GetTranslation("delete");

        /// <summary>
        /// Are you sure you want to delete this invoice?
        /// </summary>
        public static string DeleteInvoiceConfirm => GetTranslation("deleteinvoiceconfirm");

        /// <summary>
        /// Delete account data
        /// </summary>
        public static string DeleteMyAccountData => GetTranslation("deletemyaccountdata");

        /// <summary>
        /// Delivery
        /// </summary>
        public static string Delivery => GetTranslation("delivery");

        /// <summary>
        /// Delivery date
        /// </summary>
        public static string DeliveryDate => GetTranslation("deliverydate");

        /// <summary>
        /// delivery type
        /// </summary>
        public static string DeliveryType => GetTranslation("deliverytype");

        /// <summary>
        /// Department
        /// </summary>
        public static string Department => GetTranslation("department");

        /// <summary>
        /// Key "deposit".
        /// </summary>
        public static string Deposit => GetTranslation("deposit");

        /// <summary>
        /// Key "deregistercompanyunit". It is separate from the "editcompanyunit" and
        /// "errorhappenedwhileregisteringcompanyunit" keys.
        /// </summary>
        public static string DeregisterCompanyUnit => GetTranslation("deregistercompanyunit");

        /// <summary>
        /// Description
        /// </summary>
        public static string Description => GetTranslation("description");

        /// <summary>
        /// Deselect all
        /// </summary>
        public static string DeselectAllCategories => GetTranslation("deselectallcategories");

        /// <summary>
        /// "deselectallproducts" is its own key apart from "deselectallcategories", even where both
        /// may render the same words.
        /// </summary>
        public static string DeselectAllProducts => GetTranslation("deselectallproducts");

        /// <summary>
        /// Device data
        /// </summary>
        public static string DeviceData => GetTranslation("devicedata");

        /// <summary>
        /// Changing this password will result in the registered mobile devices no longer being able to access the backup password protected certificate.
        /// </summary>
        public static string DeviceDeactivationInfo => GetTranslation("devicedeactivationinfo");

        /// <summary>
        /// Device details
        /// </summary>
        public static string DeviceDetails => GetTranslation("devicedetails");

        /// <summary>
        /// Device list
        /// </summary>
        public static string DeviceList => GetTranslation("devicelist");

        /// <summary>
        /// Number
        /// </summary>
        public static string DeviceNumber => GetTranslation("devicenumber");

        /// <summary>
        /// Password
        /// </summary>
        public static string DevicePassword => GetTranslation("devicepassword");

        /// <summary>
        /// Devices
        /// </summary>
        public static string Devices => GetTranslation("devices");

        /// <summary>
        /// Device settings
        /// </summary>
        public static string DeviceSettings => GetTranslation("devicesettings");

        /// <summary>
        /// Device synchronization settings
        /// </summary>
        public static string DeviceSynchronizationSettings => GetTranslation("devicesynchronizationsettings");

        /// <summary>
        /// Key "devicesynchronizationsettingsupdated". The success text is kept apart from the two
        /// error keys for saving and updating these settings.
        /// </summary>
        public static string DeviceSynchronizationSettingsUpdated => GetTranslation("devicesynchronizationsettingsupdated");


        /// <summary>
        /// Device sync settings
        /// </summary>
        public static string DeviceSyncSettings => GetTranslation("devicesyncsettings");

        /// <summary>
        /// Description
        /// </summary>
        public static string DeviceTag => GetTranslation("devicetag");

        /// <summary>
        /// Device type
        /// </summary>
        public static string DeviceType => GetTranslation("devicetype");

        /// <summary>
        /// Device workplace
        /// </summary>
        public static string DeviceWorkplace => GetTranslation("deviceworkplace");

        /// <summary>
        /// Difference
        /// </summary>
        public static string Difference => GetTranslation("difference");

        /// <summary>
        /// direction
        /// </summary>
        public static string Direction => GetTranslation("direction");

        /// <summary>
        /// Disclamer
        /// </summary>
        public static string Disclamer => GetTranslation("disclamer");

        /// <summary>
        /// Discount
        /// </summary>
        public static string Discount => GetTranslation("discount");

        /// <summary>
        /// Discount specification
        /// </summary>
        public static string DiscountSpecification => GetTranslation("discountspecification");

        /// <summary>
        /// Display name
        /// </summary>
        public static string DisplayName => GetTranslation("displayname");

        /// <summary>
        /// Document type
        /// </summary>
        public static string DocType => GetTranslation("doctype");

        /// <summary>
        /// Invoice issued
        /// </summary>
        public static string DocTypeI => GetTranslation("doctypei");

        /// <summary>
        /// OUTGOING INVOICE
        /// </summary>
        public static string DocTypeO => GetTranslation("doctypeo");

        /// <summary>
        /// Invoice received
        /// </summary>
        public static string DocTypeP => GetTranslation("doctypep");

        /// <summary>
        /// D
        /// </summary>
        public static string DocTypeShort => GetTranslation("doctypeshort");

        /// <summary>
        /// Document
        /// </summary>
        public static string Document => GetTranslation("document");

        /// <summary>
        /// The key keeps the spelling "succesfully" exactly as stored. Correcting it here alone
        /// would break the lookup unless the stored key changes too.
        /// </summary>
        public static string DocumentAddedSuccesfully => GetTranslation("documentaddedsuccesfully");

        /// <summary>
        /// Date
        /// </summary>
        public static string DocumentDate => GetTranslation("documentdate");

        /// <summary>
        /// Document due date
        /// </summary>
        public static string DocumentDueDate => GetTranslation("documentduedate");

        /// <summary>
        /// Document is already confirmed.
        /// </summary>
        public static string DocumentIsAlreadyConfirmed => GetTranslation("documentisalreadyconfirmed");

        /// <summary>
        /// Document key
        /// </summary>
        public static string DocumentKey => GetTranslation("documentkey");

        /// <summary>
        /// Document note - rows 4 to 6
        /// </summary>
        public static string DocumentNoteSixRows => GetTranslation("documentnotesixrows");

        /// <summary>
        /// Document note - rows 1 to 3
        /// </summary>
        public static string DocumentNoteThreeRows => GetTranslation("documentnotethreerows");

        /// <summary>
        /// document number
        /// </summary>
        public static string DocumentNumber => GetTranslation("documentnumber");

        /// <summary>
        /// DOCUMENT one
        /// </summary>
        public static string DocumentOne => GetTranslation("documentone");

        /// <summary>
        /// Document one Date
        /// </summary>
        public static string DocumentOneDate => GetTranslation("documentonedate");

        /// <summary>
        /// Preview
        /// </summary>
        public static string DocumentPreview => GetTranslation("documentpreview");

        /// <summary>
        /// Documents
        /// </summary>
        public static string Documents => GetTranslation("documents");

        /// <summary>
        /// Key "documentsettingsdropdownajaxfail". This pairs with the success key below, so the
        /// failure and success outcomes each get their own text.
        /// </summary>
        public static string DocumentSettingsDropDownAjaxFail => GetTranslation("documentsettingsdropdownajaxfail");

        /// <summary>
        /// Key "documentsettingsdropdownajaxsuccess".
        /// </summary>
        public static string DocumentSettingsDropDownAjaxSuccess => GetTranslation("documentsettingsdropdownajaxsuccess");

        /// <summary>
        /// Documents
        /// </summary>
        public static string DocumentsNavMenu => GetTranslation("documentsnavmenu");

        /// <summary>
        /// Documents search
        /// </summary>
        public static string DocumentsSearch => GetTranslation("documentssearch");

        /// <summary>
        /// Main
        /// </summary>
        public static string DocumentsTabTitle => GetTranslation("documentstabtitle");

        /// <summary>
        /// Document tasks
        /// </summary>
        public static string DocumentTasks => GetTranslation("documenttasks");

        /// <summary>
        /// Document text with this id already exists.
        /// </summary>
        public static string DocumentTextWithThisIdAlreadyExists => GetTranslation("documenttextwiththisidalreadyexists");

        /// <summary>
        /// DOCUMENT two
        /// </summary>
        public static string DocumentTwo => GetTranslation("documenttwo");

        /// <summary>
        /// Document two Date
        /// </summary>
        public static string DocumentTwoDate => GetTranslation("documenttwodate");

        /// <summary>
        /// Document type
        /// </summary>
        public static string DocumentType => GetTranslation("documenttype");

        /// <summary>
        /// Document types
        /// </summary>
        public static string DocumentTypes => GetTranslation("documenttypes");

        /// <summary>
        /// Document successfully updated
        /// </summary>
        public static string DocumentUpdatedSuccesfully => GetTranslation("documentupdatedsuccesfully");

        /// <summary>
        /// Domain name
        /// </summary>
        public static string DomainName => GetTranslation("domainname");

        /// <summary>
        /// DomesticTaxpayers
        /// </summary>
        public static string DomesticTaxpayers => GetTranslation("domestictaxpayers");

        /// <summary>
        /// Key "downloadimporttemplate". It is separate from the data-import step texts above.
        /// </summary>
        public static string DownloadImportTemplate => GetTranslation("downloadimporttemplate");

        /// <summary>
        /// Download PDF
        /// </summary>
        public static string DownloadPDF => GetTranslation("downloadpdf");

        /// <summary>
        /// Do you whish to synchronize specific products and category to device?
        /// </summary>
        public static string DoYouWishToSynchronizeSpecificProductsAndCategoryToDevice => GetTranslation("doyouwishtosynchronizespecificproductsandcategorytodevice");

        /// <summary>
        /// driver
        /// </summary>
        public static string Driver => GetTranslation("driver");

        /// <summary>
        /// driver's contact
        /// </summary>
        public static string DriverContact => GetTranslation("drivercontact");

        /// <summary>
        /// Drop certificate here
        /// </summary>
        public static string DropCertificateHere => GetTranslation("dropcertificatehere");

        /// <summary>
        /// The repeated "oror" is part of the stored key. Both the property name and the key string
        /// must stay as they are, or the lookup no longer matches.
        /// </summary>
        public static string DropFilesToUploadOrOrClick => GetTranslation("dropfilestouploadororclick");

        /// <summary>
        /// An entry with the same value already exists! ID: {0} , Code: {1}
        /// </summary>
        public static string DuplicatedEntry => GetTranslation("duplicatedentry");

        /// <summary>
        /// There is already another supplier with the same VAT identification number!
        /// </summary>
        public static string DuplicateVATError => GetTranslation("duplicatevaterror");

        /// <summary>
        /// Duty
        /// </summary>
        public static string Duty => GetTranslation("duty");

        /// <summary>
        /// duty codes
        /// </summary>
        public static string DutyCodeList => GetTranslation("dutycodelist");

        /// <summary>
        /// EBookings
        /// </summary>
        public static string EBookings => GetTranslation("ebookings");

        /// <summary>
        /// Edit
        /// </summary>
        public static string Edit => GetTranslation("edit");

        /// <summary>
        /// Edit accounting type
        /// </summary>
        public static string EditAccountingType => GetTranslation("editaccountingtype");

        /// <summary>
        /// Edit company settings
        /// </summary>
        public static string EditCompanySettings => GetTranslation("editcompanysettings");

        /// <summary>
        /// Edit existing company unit
        /// </summary>
        public static string EditCompanyUnit => GetTranslation("editcompanyunit");

        /// <summary>
        /// Edit Customs Tariff
        /// </summary>
        public static string EditCustomsTariff => GetTranslation("editcustomstariff");

        /// <summary>
        /// Edit datalink
        /// </summary>
        public static string EditDatalink => GetTranslation("editdatalink");

        /// <summary>
        /// Edit document text
        /// </summary>
        public static string EditDocumentText => GetTranslation("editdocumenttext");

        /// <summary>
        /// Edit document type
        /// </summary>
        public static string EditDocumentType => GetTranslation("editdocumenttype");

        /// <summary>
        /// Edit employee
        /// </summary>
        public static string EditEmployee => GetTranslation("editemployee");

        /// <summary>
        /// Editing company unit
        /// </summary>
        public static string EditingCompanyUnit => GetTranslation("editingcompanyunit");

        /// <summary>
        /// Editing partner
        /// </summary>
        public static string EditingPartner => GetTranslation("editingpartner");

        /// <summary>
        /// Editing payment type
        /// </summary>
        public static string EditingPaymentType => GetTranslation("editingpaymenttype");

        /// <summary>
        /// Editing product
        /// </summary>
        public static string EditingProduct => GetTranslation("editingproduct");

        /// <summary>
        /// Editing product category
        /// </summary>
        public static string EditingProductCategory => GetTranslation("editingproductcategory");

        /// <summary>
        /// Editing product part
        /// </summary>
        public static string EditingProductPart => GetTranslation("editingproductpart");

        /// <summary>
        /// Editing tax group
        /// </summary>
        public static string EditingTaxGroup => GetTranslation("editingtaxgroup");

        /// <summary>
        /// Editing tax rate
        /// </summary>
        public static string EditingTaxRate => GetTranslation("editingtaxrate");

        /// <summary>
        /// Editing unit of measurement
        /// </summary>
        public static string EditingUnitOfMeassurement => GetTranslation("editingunitofmeassurement");

        /// <summary>
        /// Editing warehouse
        /// </summary>
        public static string EditingWarehouse => GetTranslation("editingwarehouse");

        /// <summary>
        /// Edit unit of measure
        /// </summary>
        public static string EditMeasureUnit => GetTranslation("editmeasureunit");

        /// <summary>
        /// Edit primary classification
        /// </summary>
        public static string EditPrimaryClassif => GetTranslation("editprimaryclassif");

        /// <summary>
        /// Edit product
        /// </summary>
        public static string EditProduct => GetTranslation("editproduct");

        /// <summary>
        /// Edit product category
        /// </summary>
        public static string EditProductCategory => GetTranslation("editproductcategory");

        /// <summary>
        /// Edit product type
        /// </summary>
        public static string EditProductType => GetTranslation("editproducttype");

        /// <summary>
        /// Edit scanned document
        /// </summary>
        public static string EditScannedDocument => GetTranslation("editscanneddocument");

        /// <summary>
        /// Edit secondary classification
        /// </summary>
        public static string EditSecondaryClassif => GetTranslation("editsecondaryclassif");

        /// <summary>
        /// Edit business partner
        /// </summary>
        public static string EditSubject => GetTranslation("editsubject");

        /// <summary>
        /// Edit synchronization settings
        /// </summary>
        public static string EditSynchronizationSettings => GetTranslation("editsynchronizationsettings");

        /// <summary>
        /// Edit user account
        /// </summary>
        public static string EditUser => GetTranslation("edituser");

        /// <summary>
        /// electronic device
        /// </summary>
        public static string ElectronicDevice => GetTranslation("electronicdevice");

        /// <summary>
        /// Email
        /// </summary>
        public static string Email => GetTranslation("email");

        /// <summary>
        /// Pleased check your inbox and confirm your e-mail address to continue to the application.
        /// </summary>
        public static string EmailConfirmationSent => GetTranslation("emailconfirmationsent");

        /// <summary>
        /// If you have any questions, please contact support
        /// </summary>
        public static string EmailFooter => GetTranslation("emailfooter");

        /// <summary>
        /// If you want to remove your account data you need to sign in to clear all the data and then remove your account.
        /// </summary>
        public static string EmailMessageDeleteData => GetTranslation("emailmessagedeletedata");

        /// <summary>
        /// Send email again
        /// </summary>
        public static string EmailResend => GetTranslation("emailresend");

        /// <summary>
        /// Remove account data
        /// </summary>
        public static string EmailTitleDeleteData => GetTranslation("emailtitledeletedata");

        /// <summary>
        /// Employee
        /// </summary>
        public static string Employee => GetTranslation("employee");

        /// <summary>
        /// Key "employeealreadyexists". It is separate from the generic "duplicatedentry" text,
        /// which takes ID and Code placeholders.
        /// </summary>
        public static string EmployeeAlreadyExists => GetTranslation("employeealreadyexists");

        /// <summary>
        /// Employees
        /// </summary>
        public static string Employees => GetTranslation("employees");

        /// <summary>
        /// "employeeslist" is separate from "employees" and "employeesnavmenu", so a list heading,
        /// a plain label and a menu entry can each differ.
        /// </summary>
        public static string EmployeesList => GetTranslation("employeeslist");

        /// <summary>
        /// Employee.
        /// </summary>
        public static string EmployeesNavMenu => GetTranslation("employeesnavmenu");

        /// <summary>
        /// The {0} is empty and can not be processed.
        /// </summary>
        public static string EmptyFile => GetTranslation("emptyfile");

        /// <summary>
        /// end
        /// </summary>
        public static string End => GetTranslation("end");

        /// <summary>
        /// Enter
        /// </summary>
        public static string Enter => GetTranslation("enter");

        /// <summary>
        /// Enter certificate password
        /// </summary>
        public static string EnterCertificatePassword => GetTranslation("entercertificatepassword");

        /// <summary>
        /// Enter Cumulus password
        /// </summary>
        public static string EnterCumulusPassword => GetTranslation("entercumuluspassword");

        /// <summary>
        /// Enter email address
        /// </summary>
        public static string EnterEmailAddress => GetTranslation("enteremailaddress");

        /// <summary>
        /// Enter email address or subject
        /// </summary>
        public static string EnterEmailAddressSubject => GetTranslation("enteremailaddresssubject");

        /// <summary>
        /// Start entering business partner
        /// </summary>
        public static string EnterPartner => GetTranslation("enterpartner");

        /// <summary>
        /// Enter the price
        /// </summary>
        public static string EnterPrice => GetTranslation("enterprice");

        /// <summary>
        /// Entries
        /// </summary>
        public static string Entries => GetTranslation("entries");

        /// <summary>
        /// Error
        /// </summary>
        public static string Error => GetTranslation("error");

        /// <summary>
        /// These three message-box captions follow the same key rule as "error" above. Each key is
        /// its property name in lower case.
        /// </summary>
        public static string Information => GetTranslation("information");
        /// <summary>
        /// Key "question".
        /// </summary>
        public static string Question => GetTranslation("question");
        /// <summary>
        /// Key "alert".
        /// </summary>
        public static string Alert => GetTranslation("alert");

        /// <summary>
        /// Error description
        /// </summary>
        public static string ErrorDescription => GetTranslation("errordescription");

        /// <summary>
        /// Error e-mail(s)
        /// </summary>
        public static string ErrorEmail => GetTranslation("erroremail");

        /// <summary>
        /// Error happened, please contact our support.
        /// </summary>
        public static string ErrorHappenedPleaseContactOurSupport => GetTranslation("errorhappenedpleasecontactoursupport");

        /// <summary>
        /// Error happened  while checking fiscal service connectivity
        /// </summary>
        public static string ErrorHappenedWhileCheckingFiscalServiceConnectivity => GetTranslation("errorhappenedwhilecheckingfiscalserviceconnectivity");

        /// <summary>
        /// Error happened wile processing, for further assistance call our support
        /// </summary>
        public static string ErrorHappenedWhileProcessingForFurtherAssistanceCallSupport => GetTranslation("errorhappenedwhileprocessingforfurtherassistancecallsupport");

        /// <summary>
        /// Error happened while registering company unit
        /// </summary>
        public static string ErrorHappenedWhileRegisteringCompanyUnit => GetTranslation("errorhappenedwhileregisteringcompanyunit");

        /// <summary>
        /// Error happened while saving the device snyhcronization settins
        /// </summary>
        public static string ErrorHappenedWhileSavingTheDeviceSnyhcronizationSettins => GetTranslation("errorhappenedwhilesavingthedevicesnyhcronizationsettins");

        /// <summary>
        /// Error happened while updating the device synchronization settins
        /// </summary>
        public static string ErrorHappenedWhileUpdatingTheDeviceSynchronizationSettins => GetTranslation("errorhappenedwhileupdatingthedevicesynchronizationsettins");

        /// <summary>
        /// Error invalid confirmation request
        /// </summary>
        public static string ErrorInvalidConfirmationRequest => GetTranslation("errorinvalidconfirmationrequest");

        /// <summary>
        /// Error message
        /// </summary>
        public static string ErrorMessage => GetTranslation("errormessage");

        /// <summary>
        /// Error.  Something went wrong!  Please try again.
        /// </summary>
        public static string ErrorPageGeneralError => GetTranslation("errorpagegeneralerror");

        /// <summary>
        /// The request error occurred. Please contact Pantheon support!
        /// </summary>
        public static string ErrorPageGeneralPartialError => GetTranslation("errorpagegeneralpartialerror");

        /// <summary>
        /// Errors
        /// </summary>
        public static string Errors => GetTranslation("errors");

        /// <summary>
        /// An error  occurred during saving.  Please try again.
        /// </summary>
        public static string ErrorSaving => GetTranslation("errorsaving");

        /// <summary>
        /// Error occurred during saving the invoice
        /// </summary>
        public static string ErrorSavingInvoice => GetTranslation("errorsavinginvoice");

        /// <summary>
        /// An error occurred while saving the word document metadata
        /// </summary>
        public static string ErrorSavingMetadata => GetTranslation("errorsavingmetadata");

        /// <summary>
        /// Each key in this ErrorSQLDelete group embeds a table name, keeping its underscores and
        /// lower case. A new table gets a message only if a matching key of this exact form exists
        /// in the store.
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_am_measure => GetTranslation("errorsqldelete_constrainttable_am_measure");

        /// <summary>
        /// Key suffix "am_product_category". It must match the table name segment character for
        /// character.
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_am_product_category => GetTranslation("errorsqldelete_constrainttable_am_product_category");

        /// <summary>
        /// Key suffix "am_product_part".
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_am_product_part => GetTranslation("errorsqldelete_constrainttable_am_product_part");

        /// <summary>
        /// Key suffix "am_product". This is a distinct key from the longer "am_product_*" keys
        /// above it.
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_am_product => GetTranslation("errorsqldelete_constrainttable_am_product");

        /// <summary>
        /// Key suffix "am_warehouse".
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_am_warehouse => GetTranslation("errorsqldelete_constrainttable_am_warehouse");

        /// <summary>
        /// Key suffix "bil_invoice_item".
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_bil_invoice_item => GetTranslation("errorsqldelete_constrainttable_bil_invoice_item");

        /// <summary>
        /// Key suffix "bil_invoice_payment_type". It is distinct from the "bil_payment_type" key
        /// below.
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_bil_invoice_payment_type => GetTranslation("errorsqldelete_constrainttable_bil_invoice_payment_type");

        /// <summary>
        /// Key suffix "bil_invoice_tax".
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_bil_invoice_tax => GetTranslation("errorsqldelete_constrainttable_bil_invoice_tax");

        /// <summary>
        /// Key suffix "bil_invoice". This is a separate entry from its "bil_invoice_*" child
        /// tables.
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_bil_invoice => GetTranslation("errorsqldelete_constrainttable_bil_invoice");

        /// <summary>
        /// Key suffix "bil_payment_type".
        /// </summary>
        public static string ErrorSQLDelete_ConstraintTable_bil_payment_type => GetTranslation("errorsqldelete_constrainttable_bil_payment_type");
    }
}
}
