/*
 * Exposes UI texts as read-only static string properties of Localizer.Loc, each a getter that
 * passes one fixed, all-lower-case key to GetTranslation and returns the result. No property
 * stores a value, so every read makes a new call, and any caching or choice of language is left to
 * GetTranslation. Most keys are the property name lower-cased with the words run together, but
 * some keep spaces, so a lookup depends on the literal string and not on the name. Loc is partial
 * and nested in the partial Localizer, so properties declared in other parts of the same class
 * share its member names and its access to GetTranslation.
 */
using System;
using System.Threading.Tasks;

namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    public static partial class Loc
    {
        /// <summary>
        /// Each getter is expression-bodied with no setter or backing field, so reading
        /// ProductTypeIsRequired twice calls GetTranslation twice with "producttypeisrequired".
        /// Because the value is computed on each read, none of these properties is a compile-time
        /// constant. They cannot be used as attribute arguments, const initialisers or switch case
        /// labels.
        /// </summary>
        public static string ProductTypeIsRequired => GetTranslation("producttypeisrequired");
        /// <summary>
        /// ProductTypeList, ProductTypes and ProductTypesSearch pass three distinct keys
        /// ("producttypelist", "producttypes", "producttypessearch"). The list, plural and search
        /// wordings each come from their own entry and are not built from one another.
        /// </summary>
        public static string ProductTypeList => GetTranslation("producttypelist");
        public static string ProductTypes => GetTranslation("producttypes");
        public static string ProductTypesSearch => GetTranslation("producttypessearch");
        public static string ProtectionCodeShort => GetTranslation("protectioncodeshort");
        /// <summary>
        /// The lookup uses this literal exactly as written. Renaming the property leaves the
        /// requested key "pruchase" unchanged, while editing the string changes which entry
        /// GetTranslation is asked for. A text-based search for a key therefore has to use the
        /// spelling in the string.
        /// </summary>
        public static string Pruchase => GetTranslation("pruchase");
        public static string PurchaseReceivedBills => GetTranslation("purchasereceivedbills");
        public static string PurchaseReceivedBillsBilling => GetTranslation("purchasereceivedbillsbilling");
        public static string PurchasesNavMenu => GetTranslation("purchasesnavmenu");
        public static string Quantity => GetTranslation("quantity");
        /// <summary>
        /// Quantity and QuantityShort pass "quantity" and "quantityshort". The short wording is a
        /// separate entry and is not produced by cutting the longer text, and the same holds for
        /// every Short-suffixed property in this class.
        /// </summary>
        public static string QuantityShort => GetTranslation("quantityshort");
        public static string QuantitySold => GetTranslation("quantitysold");
        public static string QuickPrint => GetTranslation("quickprint");
        public static string RabateAmountValidation => GetTranslation("rabateamountvalidation");
        public static string Rate => GetTranslation("rate");
        public static string RatePerUnit => GetTranslation("rateperunit");
        /// <summary>
        /// Rebate and RebatePercent pass "rebate" and "rebatepercent", so a label with a percent
        /// form and one without come from two independent entries.
        /// </summary>
        public static string Rebate => GetTranslation("rebate");
        public static string RebatePercent => GetTranslation("rebatepercent");
        public static string Receive => GetTranslation("receive");
        public static string ReceivedBillDate => GetTranslation("receivedbilldate");
        public static string ReceivedBillDateShort => GetTranslation("receivedbilldateshort");
        public static string ReceivedBillsList => GetTranslation("receivedbillslist");
        public static string ReceivedCashDocuments => GetTranslation("receivedcashdocuments");
        public static string ReceivedDocs => GetTranslation("receiveddocs");
        public static string ReceivedDocuments => GetTranslation("receiveddocuments");
        public static string ReceivedDocumentsDetailed => GetTranslation("receiveddocumentsdetailed");
        public static string ReceivingWarehouse => GetTranslation("receivingwarehouse");
        public static string Recipient => GetTranslation("recipient");
        public static string Record => GetTranslation("record");
        public static string RecordOnly => GetTranslation("recordonly");
        public static string Reference => GetTranslation("reference");
        public static string Referent => GetTranslation("referent");
        public static string Refresh => GetTranslation("refresh");
        public static string Region => GetTranslation("region");
        public static string Register => GetTranslation("register");
        public static string RegisterCompanyUnit => GetTranslation("registercompanyunit");
        public static string RegisteredUser => GetTranslation("registereduser");
        public static string RegisterVatNumber => GetTranslation("registervatnumber");
        public static string Registration => GetTranslation("registration");
        /// <summary>
        /// The seven RegistrationError properties that follow each pass their own key, from
        /// "registrationerrordatadeleted" to "registrationerrormultisitenotallowed". Code that
        /// reports a registration problem picks the matching property. Whatever a key with no entry
        /// returns is decided by GetTranslation, not here.
        /// </summary>
        public static string RegistrationErrorDataDeleted => GetTranslation("registrationerrordatadeleted");
        public static string RegistrationErrorDeviceRegistered => GetTranslation("registrationerrordeviceregistered");
        public static string RegistrationErrorFreeNotSupported => GetTranslation("registrationerrorfreenotsupported");
        public static string RegistrationErrorInvalidDeviceCode => GetTranslation("registrationerrorinvaliddevicecode");
        public static string RegistrationErrorInvalidIdentifier => GetTranslation("registrationerrorinvalididentifier");
        public static string RegistrationErrorMultipleFree => GetTranslation("registrationerrormultiplefree");
        public static string RegistrationErrorMultisiteNotAllowed => GetTranslation("registrationerrormultisitenotallowed");
        public static string RegistrationNumber => GetTranslation("registrationnumber");
        public static string RegistrationNumberShort => GetTranslation("registrationnumbershort");
        /// <summary>
        /// The key is the whole name folded to lower case: RegistrationWithFiscalAuthorityMissing
        /// gives "registrationwithfiscalauthoritymissing". Long names therefore give equally long
        /// keys with no separators.
        /// </summary>
        public static string RegistrationWithFiscalAuthorityMissing => GetTranslation("registrationwithfiscalauthoritymissing");
        public static string RejectTask => GetTranslation("rejecttask");
        public static string RemainingHolidays => GetTranslation("remainingholidays");
        public static string RememberMe => GetTranslation("rememberme");
        public static string Remove => GetTranslation("remove");
        /// <summary>
        /// AddOrEditInvoice sits among the R entries, so this list is not strictly alphabetical.
        /// Before adding a property, search for the name rather than relying on its expected
        /// position. A second member with the same name in any part of the partial class will not
        /// compile.
        /// </summary>
        public static string AddOrEditInvoice => GetTranslation("addoreditinvoice");
        /// <summary>
        /// RePassword and RepeatNewPassword pass "repassword" and "repeatnewpassword", two
        /// different keys, so the two prompts can carry different wording.
        /// </summary>
        public static string RePassword => GetTranslation("repassword");
        public static string RepeatNewPassword => GetTranslation("repeatnewpassword");
        public static string Reports => GetTranslation("reports");
        public static string ReportsNavMenu => GetTranslation("reportsnavmenu");
        public static string RequestError => GetTranslation("requesterror");
        public static string Required => GetTranslation("required");
        public static string RequiredInput => GetTranslation("requiredinput");
        public static string RequiredLength => GetTranslation("requiredlength");
        public static string ResidentialAddress => GetTranslation("residentialaddress");
        public static string ResponsiblePerson => GetTranslation("responsibleperson");
        public static string RestartImportProcess => GetTranslation("restartimportprocess");
        public static string RestartTheImportProcess => GetTranslation("restarttheimportprocess");
        public static string Retail => GetTranslation("retail");
        public static string RetailIssuedBills => GetTranslation("retailissuedbills");
        public static string RetailNavMenu => GetTranslation("retailnavmenu");
        public static string RetailPrice => GetTranslation("retailprice");
        public static string RetailPriceLong => GetTranslation("retailpricelong");
        public static string RetailWeb => GetTranslation("retailweb");
        public static string ReturnFee => GetTranslation("returnfee");
        public static string Revenue => GetTranslation("revenue");
        public static string RunWorkflow => GetTranslation("runworkflow");
        /// <summary>
        /// RWInvoicing shows how capitals fold: the leading RW becomes "rw", giving the key
        /// "rwinvoicing".
        /// </summary>
        public static string RWInvoicing => GetTranslation("rwinvoicing");
        /// <summary>
        /// InvoiceRecieved and InvoiceIssued are placed here out of alphabetical order. Each passes
        /// its own literal key, so the string in the call and not the position in the file decides
        /// what is looked up.
        /// </summary>
        public static string InvoiceRecieved => GetTranslation("invoicerecieved");
        public static string InvoiceIssued => GetTranslation("invoiceissued");
        /// <summary>
        /// This key keeps its spaces: SalesOverview passes "sales overview", not "salesoverview".
        /// SalesQuantityFor and SalesValueFor do the same, while Sales passes the plain "sales". A
        /// key therefore cannot always be rebuilt by lower-casing the property name.
        /// </summary>
        public static string SalesOverview => GetTranslation("sales overview");
        public static string SalesQuantityFor => GetTranslation("sales quantity for");
        public static string SalesValueFor => GetTranslation("sales value for");
        public static string Sales => GetTranslation("sales");
        public static string Save => GetTranslation("save");
        public static string SaveAndClose => GetTranslation("saveandclose");
        public static string SaveAndNew => GetTranslation("saveandnew");
        public static string SaveAndPrint => GetTranslation("saveandprint");
        public static string SaveAndUpdateImportedItems => GetTranslation("saveandupdateimporteditems");
        /// <summary>
        /// SaveAsPDF passes "saveaspdf". An acronym in the name folds to lower case like every
        /// other letter, since every key in this class is lower case.
        /// </summary>
        public static string SaveAsPDF => GetTranslation("saveaspdf");
        public static string SaveDeviceSynchronizationSettings => GetTranslation("savedevicesynchronizationsettings");
        public static string SaveImportedItems => GetTranslation("saveimporteditems");
        public static string SaveImportedSubjects => GetTranslation("saveimportedsubjects");
        public static string ScannedDocument => GetTranslation("scanneddocument");
        public static string ScannedDocuments => GetTranslation("scanneddocuments");
        public static string ScannedDocumentShort => GetTranslation("scanneddocumentshort");
        public static string ScannedDocumentsList => GetTranslation("scanneddocumentslist");
        public static string Scheduler => GetTranslation("scheduler");
        public static string Search => GetTranslation("search");
        /// <summary>
        /// Each SearchBy variant passes its own key, for example SearchByNameCodeBarcode gives
        /// "searchbynamecodebarcode". A search field's placeholder therefore depends on choosing
        /// the property that names the fields it actually searches.
        /// </summary>
        public static string SearchByDeviceDescriptionUnitName => GetTranslation("searchbydevicedescriptionunitname");
        public static string SearchByName => GetTranslation("searchbyname");
        public static string SearchByNameCode => GetTranslation("searchbynamecode");
        public static string SearchByNameCodeBarcode => GetTranslation("searchbynamecodebarcode");
        public static string SearchByNameCodeMethod => GetTranslation("searchbynamecodemethod");
        public static string SearchByNameCodeRefUnit => GetTranslation("searchbynamecoderefunit");
        public static string SearchByNameCodeTaxno => GetTranslation("searchbynamecodetaxno");
        public static string SearchByNameCodeType => GetTranslation("searchbynamecodetype");
        public static string SearchProducts => GetTranslation("searchproducts");
        public static string SecondaryClassification => GetTranslation("secondaryclassification");
        public static string SecondaryClassifications => GetTranslation("secondaryclassifications");
        /// <summary>
        /// SecurityReasonPasswordChange passes "securityreasonpasswordchange". Like every property
        /// here, it returns only the string GetTranslation gives and applies no formatting or
        /// arguments of its own.
        /// </summary>
        public static string SecurityReasonPasswordChange => GetTranslation("securityreasonpasswordchange");
        public static string Select => GetTranslation("select");
        public static string SelectAllCategories => GetTranslation("selectallcategories");
        public static string SelectAllProducts => GetTranslation("selectallproducts");
        public static string SelectCashier => GetTranslation("selectcashier");
        public static string SelectCategory => GetTranslation("selectcategory");
        public static string SelectCountry => GetTranslation("selectcountry");
        public static string Selected => GetTranslation("selected");
        public static string SelectedCategories => GetTranslation("selectedcategories");
        public static string SelectedProducts => GetTranslation("selectedproducts");
        public static string SelectNewClassification => GetTranslation("selectnewclassification");
        public static string SelectNewDocument => GetTranslation("selectnewdocument");
        public static string SelectPartner => GetTranslation("selectpartner");
        public static string SelectTaxGroup => GetTranslation("selecttaxgroup");
        public static string SelectType => GetTranslation("selecttype");
        public static string SelectUnit => GetTranslation("selectunit");
        public static string SelectUser => GetTranslation("selectuser");
        public static string SellingPrice => GetTranslation("sellingprice");
        public static string SendAsEBill => GetTranslation("sendasebill");
        public static string SendBillsToConfirm => GetTranslation("sendbillstoconfirm");
        /// <summary>
        /// Sep and September pass "sep" and "september". The abbreviated month is its own entry,
        /// not a prefix taken from the full name.
        /// </summary>
        public static string Sep => GetTranslation("sep");
        public static string September => GetTranslation("september");
        public static string SerialNumber => GetTranslation("serialnumber");
        public static string SerialRegUser => GetTranslation("serialreguser");
        public static string Service => GetTranslation("service");
        public static string ServiceDateShort => GetTranslation("servicedateshort");
        public static string ServicePackage => GetTranslation("servicepackage");
        public static string Settings => GetTranslation("settings");
        /// <summary>
        /// SettingsSuccessfullyUpdated spells the adverb with a double l, while the
        /// Synchronization...Successfuly properties further down use a single l in both name and
        /// key. A search for one spelling will not find the other.
        /// </summary>
        public static string SettingsSuccessfullyUpdated => GetTranslation("settingssuccessfullyupdated");
        public static string Severity => GetTranslation("severity");
        public static string Shift => GetTranslation("shift");
        public static string Shop => GetTranslation("shop");
        public static string ShortName => GetTranslation("shortname");
        public static string ShowAll => GetTranslation("showall");
        public static string Showing => GetTranslation("showing");
        /// <summary>
        /// The key is the property name lower-cased as it stands: "sifpartsubjdelavtogdprpersdata".
        /// </summary>
        public static string SIFPARTSUBJDELAVTOGDPRPERSDATA => GetTranslation("sifpartsubjdelavtogdprpersdata");
        public static string Sitemap => GetTranslation("sitemap");
        public static string Slogan => GetTranslation("slogan");
        public static string Sort => GetTranslation("sort");
        public static string Sorting => GetTranslation("sorting");
        public static string SpecialPurpose => GetTranslation("specialpurpose");
        public static string SpiritDrink => GetTranslation("spiritdrink");
        public static string Start => GetTranslation("start");
        public static string StartDate => GetTranslation("startdate");
        public static string Status => GetTranslation("status");
        public static string Stock => GetTranslation("stock");
        public static string StockCard => GetTranslation("stockcard");
        public static string StockForDay => GetTranslation("stockforday");
        public static string StockStatus => GetTranslation("stockstatus");
        public static string StockValue => GetTranslation("stockvalue");
        public static string Street => GetTranslation("street");
        public static string StreetNum => GetTranslation("streetnum");
        public static string Subject => GetTranslation("subject");
        /// <summary>
        /// SubjectIdAlreadyExists, SubjectVATAlreadyExists, SubjectWithThisVatAlreadyExists and
        /// VATAlreadyExistsInDatabase pass four separate keys. Which of these duplicate messages
        /// appears depends solely on the property the caller reads.
        /// </summary>
        public static string SubjectIdAlreadyExists => GetTranslation("subjectidalreadyexists");
        public static string SubjectList => GetTranslation("subjectlist");
        public static string SubjectName => GetTranslation("subjectname");
        public static string Subjects => GetTranslation("subjects");
        /// <summary>
        /// The three SubjectsThatWillBe properties pass "subjectsthatwillbeimported",
        /// "subjectsthatwillbeinserted" and "subjectsthatwillbeupdated". Each import summary
        /// heading is therefore fetched separately.
        /// </summary>
        public static string SubjectsThatWillBeImported => GetTranslation("subjectsthatwillbeimported");
        public static string SubjectsThatWillBeInserted => GetTranslation("subjectsthatwillbeinserted");
        public static string SubjectsThatWillBeUpdated => GetTranslation("subjectsthatwillbeupdated");
        public static string SubjectTitle => GetTranslation("subjecttitle");
        public static string SubjectVATAlreadyExists => GetTranslation("subjectvatalreadyexists");
        public static string SubjectVatNumber => GetTranslation("subjectvatnumber");
        public static string SubjectWithThisVatAlreadyExists => GetTranslation("subjectwiththisvatalreadyexists");
        public static string Submit => GetTranslation("submit");
        public static string SubSlogan => GetTranslation("subslogan");
        public static string Subtype => GetTranslation("subtype");
        public static string Success => GetTranslation("success");
        public static string SuccessfullyFiscalizedDocuments => GetTranslation("successfullyfiscalizeddocuments");
        public static string Suffix => GetTranslation("suffix");
        public static string Summary => GetTranslation("summary");
        public static string Supplier => GetTranslation("supplier");
        public static string SupplierChangedChangeIdentRebate => GetTranslation("supplierchangedchangeidentrebate");
        public static string SupplierContact => GetTranslation("suppliercontact");
        public static string SuppliersBarcode => GetTranslation("suppliersbarcode");
        public static string SuppliersCode => GetTranslation("supplierscode");
        public static string SuppliersPrice => GetTranslation("suppliersprice");
        public static string SupplierType => GetTranslation("suppliertype");
        public static string Synced => GetTranslation("synced");
        public static string Synchronization => GetTranslation("synchronization");
        public static string SynchronizationDetails => GetTranslation("synchronizationdetails");
        public static string SynchronizationDidntStartYet => GetTranslation("synchronizationdidntstartyet");
        public static string SynchronizationIsEnabled => GetTranslation("synchronizationisenabled");
        public static string SynchronizationIsNotSetup => GetTranslation("synchronizationisnotsetup");
        public static string SynchronizationSettings => GetTranslation("synchronizationsettings");
        /// <summary>
        /// SynchronizationSettingsGenitiv passes its own key, so a different grammatical form of
        /// the same words comes from a separate entry rather than being derived. UserGenitiv
        /// follows the same pattern alongside User.
        /// </summary>
        public static string SynchronizationSettingsGenitiv => GetTranslation("synchronizationsettingsgenitiv");
        /// <summary>
        /// SynchronizationSettingsSuccessfulySetup and SynchronizationSettingsSuccessfulyUpdated
        /// differ only in the last word of the name. Their keys differ in the same way, so the "set
        /// up" and "updated" confirmations stay independent.
        /// </summary>
        public static string SynchronizationSettingsSuccessfulySetup => GetTranslation("synchronizationsettingssuccessfulysetup");
        public static string SynchronizationSettingsSuccessfulyUpdated => GetTranslation("synchronizationsettingssuccessfulyupdated");
        public static string SynchronizationStatus => GetTranslation("synchronizationstatus");
        public static string SynchronizationSuccessfulyStarted => GetTranslation("synchronizationsuccessfulystarted");
        public static string SyncSettings => GetTranslation("syncsettings");
        public static string SyncToPantheon => GetTranslation("synctopantheon");
        public static string TakeoverDate => GetTranslation("takeoverdate");
        public static string TakeoverGoods => GetTranslation("takeovergoods");
        public static string TariffNumber => GetTranslation("tariffnumber");
        /// <summary>
        /// Inside Loc, a bare Task in an expression resolves to this string property before any
        /// type brought in by a using directive. Code added to this class that needs the Task type
        /// in an expression has to write it qualified. The same applies to Type and System.Type.
        /// </summary>
        public static string Task => GetTranslation("task");
        /// <summary>
        /// The Task-prefixed properties each pass their own key, for example TaskWasConfirmed gives
        /// "taskwasconfirmed" and TaskConfirmed gives "taskconfirmed". Similar-looking wordings are
        /// separate entries.
        /// </summary>
        public static string TaskActions => GetTranslation("taskactions");
        public static string TaskCanceled => GetTranslation("taskcanceled");
        public static string TaskCompleted => GetTranslation("taskcompleted");
        public static string TaskConfirmed => GetTranslation("taskconfirmed");
        public static string TaskFinished => GetTranslation("taskfinished");
        public static string TaskForwarded => GetTranslation("taskforwarded");
        public static string TaskRedirected => GetTranslation("taskredirected");
        public static string TaskRejected => GetTranslation("taskrejected");
        public static string Tasks => GetTranslation("tasks");
        public static string TaskSearch => GetTranslation("tasksearch");
        public static string TaskWasConfirmed => GetTranslation("taskwasconfirmed");
        public static string TaskWasForwarded => GetTranslation("taskwasforwarded");
        public static string TaskWasRejected => GetTranslation("taskwasrejected");
        /// <summary>
        /// UnsupportedTask and ContinueProcessInPantheon sit among the Task entries instead of in
        /// alphabetical order. Their keys, "unsupportedtask" and "continueprocessinpantheon",
        /// follow the usual lower-case rule.
        /// </summary>
        public static string UnsupportedTask => GetTranslation("unsupportedtask");
        public static string ContinueProcessInPantheon => GetTranslation("continueprocessinpantheon");
        public static string Tax => GetTranslation("tax");
        public static string TaxAmount => GetTranslation("taxamount");
        public static string TaxAmountValue => GetTranslation("taxamountvalue");
        public static string TaxCommited => GetTranslation("taxcommited");
        public static string Taxes => GetTranslation("taxes");
        public static string TaxGroup => GetTranslation("taxgroup");
        public static string TaxGroupList => GetTranslation("taxgrouplist");
        public static string TaxGroups => GetTranslation("taxgroups");
        public static string TaxList => GetTranslation("taxlist");
        public static string TaxNo => GetTranslation("taxno");
        public static string TaxPayer => GetTranslation("taxpayer");
        public static string TaxPayerInfoDescription => GetTranslation("taxpayerinfodescription");
        public static string TaxPayerNotInfoDescription => GetTranslation("taxpayernotinfodescription");
        public static string TaxRate => GetTranslation("taxrate");
        public static string TaxRates => GetTranslation("taxrates");
        public static string TaxRatesAndTaxGroups => GetTranslation("taxratesandtaxgroups");
        public static string TaxRatesList => GetTranslation("taxrateslist");
        public static string TaxSearch => GetTranslation("taxsearch");
        public static string TaxType => GetTranslation("taxtype");
        /// <summary>
        /// TaxTypeExcise, TaxTypeNormal and TaxTypeOther pass "taxtypeexcise", "taxtypenormal" and
        /// "taxtypeother". Any mapping from a tax type to its label has to pick among these three
        /// properties.
        /// </summary>
        public static string TaxTypeExcise => GetTranslation("taxtypeexcise");
        public static string TaxTypeNormal => GetTranslation("taxtypenormal");
        public static string TaxTypeOther => GetTranslation("taxtypeother");
        public static string Text => GetTranslation("text");
        public static string TextBottom => GetTranslation("textbottom");
        public static string Texts => GetTranslation("texts");
        public static string TextsList => GetTranslation("textslist");
        public static string TextTop => GetTranslation("texttop");
        public static string TheConnectionIsAvailable => GetTranslation("theconnectionisavailable");
        public static string TheConnectionIsNotAvailable => GetTranslation("theconnectionisnotavailable");
        public static string ThereIsAlreadyMoreThanOneProductWithTheSameName => GetTranslation("thereisalreadymorethanoneproductwiththesamename");
        /// <summary>
        /// WorkplaceWithTheSameCodeExists is placed among the T entries but passes the ordinary key
        /// "workplacewiththesamecodeexists".
        /// </summary>
        public static string WorkplaceWithTheSameCodeExists => GetTranslation("workplacewiththesamecodeexists");
        public static string ThereWereNoProductsToImport => GetTranslation("therewerenoproductstoimport");
        public static string ThereWereNoSubjectsToImport => GetTranslation("therewerenosubjectstoimport");
        public static string ThirdParty => GetTranslation("thirdparty");
        /// <summary>
        /// ThisDay, ThisMonth and ThisYear keep spaces in their keys ("this day", "this month",
        /// "this year"), unlike ThisIsMasterDevice, which passes "thisismasterdevice".
        /// </summary>
        public static string ThisDay => GetTranslation("this day");
        public static string ThisMonth => GetTranslation("this month");
        public static string ThisYear => GetTranslation("this year");
        public static string ThisIsMasterDevice => GetTranslation("thisismasterdevice");
        public static string TimeOfIssue => GetTranslation("timeofissue");
        public static string Timeout => GetTranslation("timeout");
        public static string Title => GetTranslation("title");
        public static string To => GetTranslation("to");
        public static string ToContinueFirstUpload => GetTranslation("tocontinuefirstupload");
        public static string ToDate => GetTranslation("todate");
        public static string Today => GetTranslation("today");
        public static string ToDocument => GetTranslation("todocument");
        public static string TogetherWithIncomeTax => GetTranslation("togetherwithincometax");
        /// <summary>
        /// TopSaleArticlesFor and TopSaleGroupsFor pass the spaced keys "top sale articles for" and
        /// "top sale groups for". TopSaleUsersFor passes "topsaleusersfor" with no spaces. Each is
        /// looked up exactly as written, so a single rule cannot rename all three keys.
        /// </summary>
        public static string TopSaleArticlesFor => GetTranslation("top sale articles for");
        public static string TopSaleGroupsFor => GetTranslation("top sale groups for");
        public static string ToPay => GetTranslation("topay");
        public static string ToReturn => GetTranslation("toreturn");
        public static string TopSaleUsersFor => GetTranslation("topsaleusersfor");
        /// <summary>
        /// TotalRevenue passes "total revenue" with a space, while Total passes "total" and Revenue
        /// passes "revenue". The combined label is therefore its own entry and is not joined from
        /// the two.
        /// </summary>
        public static string TotalRevenue => GetTranslation("total revenue");
        public static string Total => GetTranslation("total");
        public static string TotalCashInRegister => GetTranslation("totalcashinregister");
        public static string TotalReturned => GetTranslation("totalreturned");
        public static string TotalTax => GetTranslation("totaltax");
        public static string TotalWeight => GetTranslation("totalweight");
        public static string TotalWithTax => GetTranslation("totalwithtax");
        public static string Town => GetTranslation("town");
        public static string Traffic => GetTranslation("traffic");
        public static string Transfer => GetTranslation("transfer");
        public static string TravelOrdersNavMenu => GetTranslation("travelordersnavmenu");
        public static string TripartiteBusiness => GetTranslation("tripartitebusiness");
        /// <summary>
        /// All-capital names such as TRR, UM and UMref fold to "trr", "um" and "umref". Capitals in
        /// a name carry no meaning in the key.
        /// </summary>
        public static string TRR => GetTranslation("trr");
        public static string Type => GetTranslation("type");
        public static string TypeShort => GetTranslation("typeshort");
        public static string UM => GetTranslation("um");
        public static string UMList => GetTranslation("umlist");
        public static string UMref => GetTranslation("umref");
        public static string Unavailable => GetTranslation("unavailable");
        public static string UnconfirmedDocuments => GetTranslation("unconfirmeddocuments");
        public static string UnitConverter => GetTranslation("unitconverter");
        public static string UnitName => GetTranslation("unitname");
        public static string UnitOfMeasurement => GetTranslation("unitofmeasurement");
        public static string UnitType => GetTranslation("unittype");
        public static string UnknownCompanyUnit => GetTranslation("unknowncompanyunit");
        public static string UnknownMeasurementUnit => GetTranslation("unknownmeasurementunit");
        public static string UnknownProductType => GetTranslation("unknownproducttype");
        public static string UnknownSiteCertificate => GetTranslation("unknownsitecertificate");
        public static string UnknownTaxGroup => GetTranslation("unknowntaxgroup");
        /// <summary>
        /// Updated and UpdateUnsuccessful pass "updated" and "updateunsuccessful". The success and
        /// failure texts are independent entries.
        /// </summary>
        public static string Updated => GetTranslation("updated");
        public static string UpdateUnsuccessful => GetTranslation("updateunsuccessful");
        public static string UploadAndProcess => GetTranslation("uploadandprocess");
        public static string UploadCertificate => GetTranslation("uploadcertificate");
        public static string UploadNewCertificate => GetTranslation("uploadnewcertificate");
        public static string Urgent => GetTranslation("urgent");
        public static string UsedHolidays => GetTranslation("usedholidays");
        public static string User => GetTranslation("user");
        public static string UserData => GetTranslation("userdata");
        public static string UserGenitiv => GetTranslation("usergenitiv");
        public static string UserGroups => GetTranslation("usergroups");
        public static string UserList => GetTranslation("userlist");
        public static string UserName => GetTranslation("username");
        public static string UserNoBackofficeAccess => GetTranslation("usernobackofficeaccess");
        public static string UserNoBackofficeAccessActivationSuccess => GetTranslation("usernobackofficeaccessactivationsuccess");
        public static string Users => GetTranslation("users");
        public static string UsersSearch => GetTranslation("userssearch");
        public static string Value => GetTranslation("value");
        public static string ValueWithoutTax => GetTranslation("valuewithouttax");
        public static string ValueWithTax => GetTranslation("valuewithtax");
        /// <summary>
        /// Keys ignore the name's casing: VAT gives "vat", and VatNumber and VATNumberWithPrefix
        /// give "vatnumber" and "vatnumberwithprefix". Two properties that differed only in case,
        /// such as VatNumber and VATNumber, would be distinct C# members that request the same key.
        /// </summary>
        public static string VAT => GetTranslation("vat");
        public static string VATAlreadyExistsInDatabase => GetTranslation("vatalreadyexistsindatabase");
        public static string VATMissingBecauseSubjectIsInVAT => GetTranslation("vatmissingbecausesubjectisinvat");
        public static string VATNotIncluded => GetTranslation("vatnotincluded");
        public static string VatNumber => GetTranslation("vatnumber");
        public static string VATNumberWithPrefix => GetTranslation("vatnumberwithprefix");
        /// <summary>
        /// VATPercent passes "vatpercent". Like every property in this class, it returns whatever
        /// GetTranslation produces for that key at the moment it is read.
        /// </summary>
        public static string VATPercent => GetTranslation("vatpercent");
    }
}
}
