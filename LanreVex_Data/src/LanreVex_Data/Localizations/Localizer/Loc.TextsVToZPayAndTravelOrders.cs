/*
 * Looks up display text by fixed key: each read-only static property of the nested Loc class
 * passes one hard-coded lowercase string to GetTranslation and returns its result unchanged. No
 * field, cache or shared state is kept here, so every read repeats the lookup and reflects
 * whatever GetTranslation yields at that moment. The properties take no arguments and never call
 * one another, so they can be read in any order, any number of times, from any caller. Any choice
 * between texts, such as success against failure or one status against another, happens in the
 * code that reads them.
 */
namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    public static partial class Loc
    {

        /// <summary>
        /// The key is the property name with every capital lowered and nothing else changed, e.g.
        /// VehicleRegistrationNumber reads "vehicleregistrationnumber". GetTranslation receives
        /// only the literal, so renaming the property keeps its text, while editing the literal
        /// makes the getter read a different entry.
        /// </summary>
        public static string VehicleRegistrationNumber
        {
            // There is no backing field: each read calls GetTranslation again, so two reads can
            // return different strings if whatever GetTranslation consults has changed in between.
            get { return GetTranslation("vehicleregistrationnumber"); }
        }

        /// <summary>
        /// Warehouse and Warehouses use two separate literals, so the plural is its own entry
        /// rather than something built from the singular in code. Any other count-dependent label
        /// needs its own property and key in the same way.
        /// </summary>
        public static string Warehouse
        {
            get { return GetTranslation("warehouse"); }
        }

        public static string Warehouses
        {
            get { return GetTranslation("warehouses"); }
        }

        /// <summary>
        /// Warning only supplies a word; the getter raises nothing and logs nothing, and it has no
        /// say in when a warning is shown.
        /// </summary>
        public static string Warning
        {
            get { return GetTranslation("warning"); }
        }

        public static string WayOfSelling
        {
            get { return GetTranslation("wayofselling"); }
        }

        public static string WebSiteTitle
        {
            get { return GetTranslation("websitetitle"); }
        }

        /// <summary>
        /// Week, Year, Days, Hour and Minutes are spread across this class rather than kept
        /// together, and each reads its own literal. No unit conversion or date arithmetic happens
        /// in any of them.
        /// </summary>
        public static string Week
        {
            get { return GetTranslation("week"); }
        }

        public static string Welcome
        {
            get { return GetTranslation("welcome"); }
        }

        /// <summary>
        /// The getter takes no argument, so WelcomeTo cannot put a name or value into its text. Any
        /// words that follow it have to be joined on by the code that reads it.
        /// </summary>
        public static string WelcomeTo
        {
            get { return GetTranslation("welcometo"); }
        }

        public static string WelcomeToPantheonRetail
        {
            get { return GetTranslation("welcometopantheonretail"); }
        }

        public static string WelcomeToYourFirstLogin
        {
            get { return GetTranslation("welcometoyourfirstlogin"); }
        }

        /// <summary>
        /// Wholesale and the three Wholesale... properties after it share a prefix only in their
        /// names and keys. Nothing in code groups them, so each one is looked up on its own.
        /// </summary>
        public static string Wholesale
        {
            get { return GetTranslation("wholesale"); }
        }

        public static string WholesaleIssuedBillsBilling
        {
            get { return GetTranslation("wholesaleissuedbillsbilling"); }
        }

        public static string WholesaleNavMenu
        {
            get { return GetTranslation("wholesalenavmenu"); }
        }

        public static string WholesalePdfReference
        {
            get { return GetTranslation("wholesalepdfreference"); }
        }

        public static string WholesalePrice
        {
            get { return GetTranslation("wholesaleprice"); }
        }

        public static string Wine
        {
            get { return GetTranslation("wine"); }
        }

        /// <summary>
        /// WithoutTax and WithTax are two distinct literals, "withouttax" and "withtax", so each
        /// reads its own entry. Neither getter computes or applies any tax amount.
        /// </summary>
        public static string WithoutTax
        {
            get { return GetTranslation("withouttax"); }
        }

        public static string WithTax
        {
            get { return GetTranslation("withtax"); }
        }

        public static string Wizards
        {
            get { return GetTranslation("wizards"); }
        }

        public static string WoodWeight
        {
            get { return GetTranslation("woodweight"); }
        }

        public static string WorkingHours
        {
            get { return GetTranslation("workinghours"); }
        }

        public static string Year
        {
            get { return GetTranslation("year"); }
        }

        public static string Yes
        {
            get { return GetTranslation("yes"); }
        }

        /// <summary>
        /// This is the only key here that keeps spaces between the words, "you are not logged in",
        /// instead of the run-together lowercase form. The string "youarenotloggedin" would be a
        /// different literal, so this one must be kept exactly as written for the getter to keep
        /// its present text.
        /// </summary>
        public static string YouAreNotLoggedIn
        {
            get { return GetTranslation("you are not logged in"); }
        }

        /// <summary>
        /// The message returns text only; the getter does not count changes or enforce any limit on
        /// company units.
        /// </summary>
        public static string YouCantChangeCompanyUnitsMoreThanOnce
        {
            get { return GetTranslation("youcantchangecompanyunitsmorethanonce"); }
        }

        public static string YouDoNotHaveAValidCertificate
        {
            get { return GetTranslation("youdonothaveavalidcertificate"); }
        }

        public static string YouDoNotHavePermission
        {
            get { return GetTranslation("youdonothavepermission"); }
        }

        public static string YouDoNotHavePermissionForRequiredData
        {
            get { return GetTranslation("youdonothavepermissionforrequireddata"); }
        }

        /// <summary>
        /// ErrorContactSupport sits among the You... entries and breaks the alphabetical run.
        /// Position has no effect because each property is independent, but it means a text cannot
        /// be found by alphabet alone.
        /// </summary>
        public static string ErrorContactSupport
        {
            get { return GetTranslation("errorcontactsupport"); }
        }

        public static string YouHaveCertificate
        {
            get { return GetTranslation("youhavecertificate"); }
        }

        /// <summary>
        /// Keys carry no length limit in this code. Long names such as this one give equally long
        /// run-together keys, so comparing the name and the literal letter by letter is the way to
        /// confirm that they agree.
        /// </summary>
        public static string YouHaveCertificateOrWantUploadAnotherOne
        {
            get { return GetTranslation("youhavecertificateorwantuploadanotherone"); }
        }

        public static string YouHaveDeactivatedDevice
        {
            get { return GetTranslation("youhavedeactivateddevice"); }
        }

        /// <summary>
        /// The three fiscal-authority confirmations below read three separate literals. Which one
        /// to show depends on an action these getters never see, so the caller picks among them.
        /// </summary>
        public static string YouHaveDeregisteredThisCompanyUnitWithFiscalAuthority
        {
            get { return GetTranslation("youhavederegisteredthiscompanyunitwithfiscalauthority"); }
        }

        public static string YouHaveRegisteredThisCompanyUnitClosingWithFiscalAuthority
        {
            get { return GetTranslation("youhaveregisteredthiscompanyunitclosingwithfiscalauthority"); }
        }

        public static string YouHaveRegisteredThisCompanyUnitWithFiscalAuthority
        {
            get { return GetTranslation("youhaveregisteredthiscompanyunitwithfiscalauthority"); }
        }

        public static string YouHaveUnconfirmedBill
        {
            get { return GetTranslation("youhaveunconfirmedbill"); }
        }

        public static string YouHaveUnsolvedTask
        {
            get { return GetTranslation("youhaveunsolvedtask"); }
        }

        /// <summary>
        /// This is the longest key in the class, and it is still just the name lowercased.
        /// Splitting or abbreviating the literal would point the getter at a different entry.
        /// </summary>
        public static string YouMustRegisterThisCompanyUnitWithFiscalAuthorityBeforeYouCanIssueVerifiedInvoicesFromIt
        {
            get { return GetTranslation("youmustregisterthiscompanyunitwithfiscalauthoritybeforeyoucanissueverifiedinvoicesfromit"); }
        }

        public static string YouWantToEditTheSynchronizationSettings
        {
            get { return GetTranslation("youwanttoeditthesynchronizationsettings"); }
        }

        /// <summary>
        /// The key ends in "posx" exactly as the name does. The getter has no parameter, so nothing
        /// in this code replaces any part of the returned text.
        /// </summary>
        public static string YouWillActivatePosX
        {
            get { return GetTranslation("youwillactivateposx"); }
        }

        public static string YouWillDeactivatePosX
        {
            get { return GetTranslation("youwilldeactivateposx"); }
        }

        public static string YouWillNotBeAbleToChangeCompanyUnit
        {
            get { return GetTranslation("youwillnotbeabletochangecompanyunit"); }
        }

        public static string YouWillNotBeAbleToChangeCompanyUnitCode
        {
            get { return GetTranslation("youwillnotbeabletochangecompanyunitcode"); }
        }

        public static string YouWillNotBeAbleToChangeCompanyUnitCodeWarning
        {
            get { return GetTranslation("youwillnotbeabletochangecompanyunitcodewarning"); }
        }

        /// <summary>
        /// Only the message comes from here; the getter performs no check on any quantity.
        /// Whichever code rejects a zero quantity decides when to show this text.
        /// </summary>
        public static string ZeroQuantityNotAllowed
        {
            get { return GetTranslation("zeroquantitynotallowed"); }
        }

        public static string ZipAndTown
        {
            get { return GetTranslation("zipandtown"); }
        }

        public static string ZipCode
        {
            get { return GetTranslation("zipcode"); }
        }

        /// <summary>
        /// As with the quantity message above, no zip code or town is parsed or validated by this
        /// getter. It returns the stored text for "zipcodeandtownhavetobeseparated" and nothing
        /// more.
        /// </summary>
        public static string ZipCodeAndTownHaveToBeSeparated
        {
            get { return GetTranslation("zipcodeandtownhavetobeseparated"); }
        }

        /// <summary>
        /// The alphabetical V-to-Z run ends above; from here on the entries start at other letters
        /// and are not sorted. Order never affects the result, since no property depends on
        /// another.
        /// </summary>
        public static string BothClassifications
        {
            get { return GetTranslation("bothclassifications"); }
        }

        public static string ContractLocationDate
        {
            get { return GetTranslation("contractlocationdate"); }
        }

        public static string CountryCode
        {
            get { return GetTranslation("countrycode"); }
        }

        public static string CreateNewAccountingTypeShort
        {
            get { return GetTranslation("createnewaccountingtypeshort"); }
        }

        public static string CreateNewCompanyUnit
        {
            get { return GetTranslation("createnewcompanyunit"); }
        }

        public static string Dashboard
        {
            get { return GetTranslation("dashboard"); }
        }

        /// <summary>
        /// The getter takes no argument, so this text cannot include where the data is found. Any
        /// location or link shown after it has to be supplied by the reader of this property.
        /// </summary>
        public static string DataAboutRealEstateIsAvailableAt
        {
            get { return GetTranslation("dataaboutrealestateisavailableat"); }
        }

        public static string ExportSaleEU
        {
            get { return GetTranslation("exportsaleeu"); }
        }

        public static string GrossSalary
        {
            get { return GetTranslation("grosssalary"); }
        }

        public static string LocalizationCode
        {
            get { return GetTranslation("localizationcode"); }
        }

        /// <summary>
        /// The key repeats the property name's letters exactly, "multipe" included. Editing only
        /// the literal or only the name would leave them out of step without any compiler error,
        /// because the literal is never checked against the name.
        /// </summary>
        public static string MultipleDevicesRequireMultipeCompanyUnits
        {
            get { return GetTranslation("multipledevicesrequiremultipecompanyunits"); }
        }

        /// <summary>
        /// Title and description pairs such as ObligationStructuresTitle and
        /// ObligationStructuresDescription are two separate lookups. Changing one entry never
        /// changes the other.
        /// </summary>
        public static string ObligationStructuresDescription
        {
            get { return GetTranslation("obligationstructuresdescription"); }
        }

        public static string ObligationStructuresTitle
        {
            get { return GetTranslation("obligationstructurestitle"); }
        }

        public static string ProductCode
        {
            get { return GetTranslation("productcode"); }
        }

        /// <summary>
        /// The five ReceivableBuyers... properties share only a prefix. Nothing in code enumerates
        /// or groups them, so adding a sixth means adding another property and literal by hand.
        /// </summary>
        public static string ReceivableBuyersDescription
        {
            get { return GetTranslation("receivablebuyersdescription"); }
        }

        /// <summary>
        /// Odd segments in names are copied into keys as they stand: ReceivableBuyersOdprto reads
        /// "receivablebuyersodprto", and ReceivableBuyersZapdlo further down follows the same rule.
        /// </summary>
        public static string ReceivableBuyersOdprto
        {
            get { return GetTranslation("receivablebuyersodprto"); }
        }

        public static string ReceivableBuyersSubject
        {
            get { return GetTranslation("receivablebuyerssubject"); }
        }

        public static string ReceivableBuyersTitle
        {
            get { return GetTranslation("receivablebuyerstitle"); }
        }

        public static string ReceivableBuyersZapdlo
        {
            get { return GetTranslation("receivablebuyerszapdlo"); }
        }

        public static string ReceivableStructuresDescription
        {
            get { return GetTranslation("receivablestructuresdescription"); }
        }

        public static string ReceivableStructuresTitle
        {
            get { return GetTranslation("receivablestructurestitle"); }
        }

        public static string RetailReceivedBillsBilling
        {
            get { return GetTranslation("retailreceivedbillsbilling"); }
        }

        /// <summary>
        /// SaleReol... and SaleRl... below form two title and description pairs, four independent
        /// literals in all, each following the lowercase-name rule.
        /// </summary>
        public static string SaleReolDescription
        {
            get { return GetTranslation("salereoldescription"); }
        }

        public static string SaleReolTitle
        {
            get { return GetTranslation("salereoltitle"); }
        }

        public static string SaleRlDescription
        {
            get { return GetTranslation("salerldescription"); }
        }

        public static string SaleRlTitle
        {
            get { return GetTranslation("salerltitle"); }
        }

        public static string SaveAndUpdateImportedSubjects
        {
            get { return GetTranslation("saveandupdateimportedsubjects"); }
        }

        public static string TopBuyersDescription
        {
            get { return GetTranslation("topbuyersdescription"); }
        }

        public static string TopBuyersTitle
        {
            get { return GetTranslation("topbuyerstitle"); }
        }

        public static string RewriteSubjectData
        {
            get { return GetTranslation("rewritesubjectdata"); }
        }

        public static string NoEligibleJournalInvoices
        {
            get { return GetTranslation("noeligiblejournalinvoices"); }
        }

        /// <summary>
        /// The PriceChange... messages below read separate literals. Each getter only returns text;
        /// the checks those texts describe, such as confirmation state, linked moves or duplicated
        /// idents, are not made here.
        /// </summary>
        public static string PriceChangeDocumentAlreadyConfirmed
        {
            get { return GetTranslation("pricechangedocumentalreadyconfirmed"); }
        }

        public static string PriceChangeHasLinkMoves
        {
            get { return GetTranslation("pricechangehaslinkmoves"); }
        }

        public static string PriceChangeHasDuplicatedIdents
        {
            get { return GetTranslation("pricechangehasduplicatedidents"); }
        }

        public static string ForWarehousesWithoutDocTypePriceChangeWillNotBeCreated
        {
            get { return GetTranslation("forwarehouseswithoutdoctypepricechangewillnotbecreated"); }
        }

        /// <summary>
        /// PriceChangeSuccess and PriceChangeFailed are separate keys. These getters see no
        /// outcome, so the choice between them is left to the caller.
        /// </summary>
        public static string PriceChangeSuccess
        {
            get { return GetTranslation("pricechangesuccess"); }
        }

        public static string PriceChangeFailed
        {
            get { return GetTranslation("pricechangefailed"); }
        }

        /// <summary>
        /// Like every other property here, ExcessKey returns text for its literal, "excesskey". The
        /// word Key in the name has no special role in this code, and MissingKey below works the
        /// same way with "missingkey".
        /// </summary>
        public static string ExcessKey
        {
            get { return GetTranslation("excesskey"); }
        }

        public static string MissingKey
        {
            get { return GetTranslation("missingkey"); }
        }

        public static string Listed
        {
            get { return GetTranslation("listed"); }
        }

        public static string State
        {
            get { return GetTranslation("state"); }
        }

        public static string StorageValue
        {
            get { return GetTranslation("storagevalue"); }
        }

        /// <summary>
        /// AllowedShortage and AllowedShortagePercent only label values; no shortage or percentage
        /// is calculated or bounded here.
        /// </summary>
        public static string AllowedShortage
        {
            get { return GetTranslation("allowedshortage"); }
        }

        public static string AllowedShortagePercent
        {
            get { return GetTranslation("allowedshortagepercent"); }
        }

        public static string TrafficQuantity
        {
            get { return GetTranslation("trafficquantity"); }
        }

        public static string ShowIdentsWithNoStock
        {
            get { return GetTranslation("showidentswithnostock"); }
        }

        public static string ConsiderPackagingAndCompositeGoods
        {
            get { return GetTranslation("considerpackagingandcompositegoods"); }
        }

        public static string PartialState
        {
            get { return GetTranslation("partialstate"); }
        }

        /// <summary>
        /// The getter returns only the message; it does not inspect which document types are set or
        /// block any confirmation.
        /// </summary>
        public static string CannotConfirmInventorySetExcessAndMissingDocTypes
        {
            get { return GetTranslation("cannotconfirminventorysetexcessandmissingdoctypes"); }
        }

        public static string InventorySuccess
        {
            get { return GetTranslation("inventorysuccess"); }
        }

        /// <summary>
        /// HelpUrl and VideoHelpUrl get their addresses through the same lookup as ordinary labels,
        /// not from constants in code. Changing a link therefore means changing the stored text for
        /// "helpurl" or "videohelpurl"; the getter does no URL building or checking.
        /// </summary>
        public static string HelpUrl
        {
            get { return GetTranslation("helpurl"); }
        }

        public static string VideoHelpUrl
        {
            get { return GetTranslation("videohelpurl"); }
        }

        public static string SummaryOverview
        {
            get { return GetTranslation("summaryoverview"); }
        }

        public static string DetailOverview
        {
            get { return GetTranslation("detailoverview"); }
        }

        public static string InventoryAlreadyConfirmed
        {
            get { return GetTranslation("inventoryalreadyconfirmed"); }
        }

        /// <summary>
        /// The confirmation prompt is only text; the getter deletes nothing. Asking the question
        /// and acting on the answer are up to the code that reads it.
        /// </summary>
        public static string DeleteInventoryConfirm
        {
            get { return GetTranslation("deleteinventoryconfirm"); }
        }

        public static string EnteredSubjectDoesNotExistCreateNew
        {
            get { return GetTranslation("enteredsubjectdoesnotexistcreatenew"); }
        }
        /// <summary>
        /// From here on the properties are written without blank lines between them; spacing has no
        /// effect on compilation or behaviour. CarRegNo reads "carregno", a different literal from
        /// "vehicleregistrationnumber", so the two can return different wording.
        /// </summary>
        public static string CarRegNo
        {
            get { return GetTranslation("carregno"); }
        }
        public static string SupportCar
        {
            get { return GetTranslation("supportcar"); }
        }
        public static string FixedAsset
        {
            get { return GetTranslation("fixedasset"); }
        }
        /// <summary>
        /// The key is the name lowercased as a whole, "ackey", with no separator kept between its
        /// parts.
        /// </summary>
        public static string AcKey
        {
            get { return GetTranslation("ackey"); }
        }
        /// <summary>
        /// The key mirrors the property name's spelling, "dateyourney". Both must be left as they
        /// are for lookups to keep returning the present text.
        /// </summary>
        public static string DateYourney
        {
            get { return GetTranslation("dateyourney"); }
        }
        public static string Worker
        {
            get { return GetTranslation("worker"); }
        }
        public static string Vehicle
        {
            get { return GetTranslation("vehicle"); }
        }
        public static string Expenses
        {
            get { return GetTranslation("expenses"); }
        }
        public static string PayOrders
        {
            get { return GetTranslation("payorders"); }
        }
        public static string BankNo
        {
            get { return GetTranslation("bankno"); }
        }
        /// <summary>
        /// DateApprove reads "dateapprove" and DateOfApprove further down reads "dateofapprove".
        /// They are distinct entries, so changing one text leaves the other as it is.
        /// </summary>
        public static string DateApprove
        {
            get { return GetTranslation("dateapprove"); }
        }
        /// <summary>
        /// Grouped through Unsigned below are separate labels. These getters take no status value,
        /// so mapping a document's status to one of them is left to the caller.
        /// </summary>
        public static string Grouped
        {
            get { return GetTranslation("grouped"); }
        }
        public static string InProgress
        {
            get { return GetTranslation("inprogress"); }
        }
        public static string OnPayment
        {
            get { return GetTranslation("onpayment"); }
        }
        public static string Sent
        {
            get { return GetTranslation("sent"); }
        }
        public static string DocumentSent
        {
            get { return GetTranslation("documentsent"); }
        }
        public static string Realized
        {
            get { return GetTranslation("realized"); }
        }
        public static string Unsigned
        {
            get { return GetTranslation("unsigned"); }
        }
        public static string BankAccounts
        {
            get { return GetTranslation("bankaccounts"); }
        }
        public static string Bank
        {
            get { return GetTranslation("bank"); }
        }
        /// <summary>
        /// The key is "trn", the lowercased name; the getter passes it on unchanged and adds
        /// nothing else.
        /// </summary>
        public static string Trn
        {
            get { return GetTranslation("trn"); }
        }
        /// <summary>
        /// InitialState and FinalState are independent lookups. No balance or state value is
        /// computed here; they only label figures supplied by other code.
        /// </summary>
        public static string InitialState
        {
            get { return GetTranslation("initialstate"); }
        }
        public static string BankAccPayment
        {
            get { return GetTranslation("bankaccpayment"); }
        }
        public static string FinalState
        {
            get { return GetTranslation("finalstate"); }
        }
        public static string BankAccSent
        {
            get { return GetTranslation("bankaccsent"); }
        }
        /// <summary>
        /// The digit is part of the key, "name2", so this is an entry of its own, unrelated in code
        /// to any other name text.
        /// </summary>
        public static string Name2
        {
            get { return GetTranslation("name2"); }
        }
        public static string PayOrdersSearch
        {
            get { return GetTranslation("payorderssearch"); }
        }
        public static string Domestic
        {
            get { return GetTranslation("domestic"); }
        }
        public static string Days
        {
            get { return GetTranslation("days"); }
        }
        public static string Hour
        {
            get { return GetTranslation("hour"); }
        }
        public static string DateOrder
        {
            get { return GetTranslation("dateorder"); }
        }
        /// <summary>
        /// Lowercasing covers every letter, so the capitals at the end of EmployeeTR become "tr" in
        /// "employeetr", the same as any other part of a name.
        /// </summary>
        public static string EmployeeTR
        {
            get { return GetTranslation("employeetr"); }
        }
        public static string DateTo
        {
            get { return GetTranslation("dateto"); }
        }
        public static string Away
        {
            get { return GetTranslation("away"); }
        }
        public static string WorkingPlace
        {
            get { return GetTranslation("workingplace"); }
        }
        public static string Approver
        {
            get { return GetTranslation("approver"); }
        }
        public static string Destination
        {
            get { return GetTranslation("destination"); }
        }
        public static string BusinessTrip
        {
            get { return GetTranslation("businesstrip"); }
        }
        public static string Kilometers
        {
            get { return GetTranslation("kilometers"); }
        }
        public static string Departure
        {
            get { return GetTranslation("departure"); }
        }
        public static string Arrival
        {
            get { return GetTranslation("arrival"); }
        }
        /// <summary>
        /// DailyAllow, AddDailyAllowance, DailyAllowNo, DailyAllowAmount and DailyAllowBonus each
        /// read their own literal. No allowance count or amount is worked out in any of them.
        /// </summary>
        public static string DailyAllow
        {
            get { return GetTranslation("dailyallow"); }
        }
        /// <summary>
        /// Breakfast, Lunch and Dinner are three separate lookups; nothing here adds up meals or
        /// changes allowances based on them.
        /// </summary>
        public static string Breakfast
        {
            get { return GetTranslation("breakfast"); }
        }
        public static string Lunch
        {
            get { return GetTranslation("lunch"); }
        }
        public static string Dinner
        {
            get { return GetTranslation("dinner"); }
        }
        public static string DateAndTime
        {
            get { return GetTranslation("dateandtime"); }
        }
        /// <summary>
        /// Cost and Costs differ only by the final letter of their keys, "cost" and "costs". They
        /// are still unrelated entries, and neither text is derived from the other.
        /// </summary>
        public static string Cost
        {
            get { return GetTranslation("cost"); }
        }
        public static string Costs
        {
            get { return GetTranslation("costs"); }
        }
        public static string AlreadyPaid
        {
            get { return GetTranslation("alreadypaid"); }
        }
        public static string Mileage
        {
            get { return GetTranslation("mileage"); }
        }
        public static string Attachment
        {
            get { return GetTranslation("attachment"); }
        }
        public static string NewVehicle
        {
            get { return GetTranslation("newvehicle"); }
        }
        public static string OpenDate
        {
            get { return GetTranslation("opendate"); }
        }
        public static string DueDate
        {
            get { return GetTranslation("duedate"); }
        }
        public static string Buyers
        {
            get { return GetTranslation("buyers"); }
        }
        public static string DetailedByBills
        {
            get { return GetTranslation("detailedbybills"); }
        }
        public static string LinkDoc
        {
            get { return GetTranslation("linkdoc"); }
        }
        /// <summary>
        /// Account, Debit, Credit and Balance are labels only. Balance returns text, not an amount,
        /// since no figures are summed in this class.
        /// </summary>
        public static string Account
        {
            get { return GetTranslation("account"); }
        }
        public static string Debit
        {
            get { return GetTranslation("debit"); }
        }
        public static string Credit
        {
            get { return GetTranslation("credit"); }
        }
        public static string Balance
        {
            get { return GetTranslation("balance"); }
        }
        public static string DateTimeDue
        {
            get { return GetTranslation("datetimedue"); }
        }
        public static string Purpose
        {
            get { return GetTranslation("purpose"); }
        }
        public static string DetailedByDocument
        {
            get { return GetTranslation("detailedbydocument"); }
        }
        public static string DetailedByDocumentWithValue
        {
            get { return GetTranslation("detailedbydocumentwithvalue"); }
        }
        public static string MoneyAndPayroll
        {
            get { return GetTranslation("moneyandpayroll"); }
        }
        public static string ContactPerson
        {
            get { return GetTranslation("contactperson"); }
        }
        /// <summary>
        /// The key copies the name as spelled, "telefon". A literal spelled any other way would be
        /// a different string.
        /// </summary>
        public static string Telefon
        {
            get { return GetTranslation("telefon"); }
        }
        public static string TotalDocument
        {
            get { return GetTranslation("totaldocument"); }
        }
        public static string TotalSubject
        {
            get { return GetTranslation("totalsubject"); }
        }
        public static string TotalAll
        {
            get { return GetTranslation("totalall"); }
        }
        /// <summary>
        /// OpenI and OpenE read "openi" and "opene": two literals that differ in one letter and are
        /// looked up independently.
        /// </summary>
        public static string OpenI
        {
            get { return GetTranslation("openi"); }
        }
        public static string OpenE
        {
            get { return GetTranslation("opene"); }
        }
        public static string DocumentStatus
        {
            get { return GetTranslation("documentstatus"); }
        }
        public static string TypeItem
        {
            get { return GetTranslation("typeitem"); }
        }
        public static string Minutes
        {
            get { return GetTranslation("minutes"); }
        }
        public static string DateOfCalculation
        {
            get { return GetTranslation("dateofcalculation"); }
        }
        public static string NewPayOrder
        {
            get { return GetTranslation("newpayorder"); }
        }
        /// <summary>
        /// Debitor reads "debitor" while DebtorAccount reads "debtoraccount". Each key copies its
        /// own property name, so a search for one stem will not find the other.
        /// </summary>
        public static string Debitor
        {
            get { return GetTranslation("debitor"); }
        }
        public static string PayPurpose
        {
            get { return GetTranslation("paypurpose"); }
        }
        public static string Creditor
        {
            get { return GetTranslation("creditor"); }
        }
        public static string Priority
        {
            get { return GetTranslation("priority"); }
        }
        public static string DebtorAccount
        {
            get { return GetTranslation("debtoraccount"); }
        }
        public static string DateOfApprove
        {
            get { return GetTranslation("dateofapprove"); }
        }
        /// <summary>
        /// ReferenceDebt and the account labels around it name fields only; no reference or account
        /// number is formatted or validated by these getters.
        /// </summary>
        public static string ReferenceDebt
        {
            get { return GetTranslation("referencedebt"); }
        }
        public static string CreditorAccount
        {
            get { return GetTranslation("creditoraccount"); }
        }
        public static string LinkDocTrans
        {
            get { return GetTranslation("linkdoctrans"); }
        }
        public static string PayOrderNote
        {
            get { return GetTranslation("payordernote"); }
        }
        public static string ApprovedBy
        {
            get { return GetTranslation("approvedby"); }
        }
        public static string AddLocation
        {
            get { return GetTranslation("addlocation"); }
        }
        public static string AddExpense
        {
            get { return GetTranslation("addexpense"); }
        }
        public static string AddAttachment
        {
            get { return GetTranslation("addattachment"); }
        }
        public static string NewAccount
        {
            get { return GetTranslation("newaccount"); }
        }
        /// <summary>
        /// The getter supplies only the word; it copies nothing and never detects a duplicate
        /// record.
        /// </summary>
        public static string Duplicate
        {
            get { return GetTranslation("duplicate"); }
        }
        public static string AddDailyAllowance
        {
            get { return GetTranslation("adddailyallowance"); }
        }
        public static string ReturnReport
        {
            get { return GetTranslation("returnreport"); }
        }
        public static string CashTransactions
        {
            get { return GetTranslation("cashtransactions"); }
        }
        public static string CashReceipts
        {
            get { return GetTranslation("cashreceipts"); }
        }
        public static string CashDisbursements
        {
            get { return GetTranslation("cashdisbursements"); }
        }
        public static string CashTransactionsSearch
        {
            get { return GetTranslation("cashtransactionssearch"); }
        }
        public static string CashReceipt
        {
            get { return GetTranslation("cashreceipt"); }
        }
        public static string CashDisbursement
        {
            get { return GetTranslation("cashdisbursement"); }
        }
        /// <summary>
        /// StatusUnconfirmed and StatusConfirmed are separate keys. A caller holding a flag picks
        /// one of them, e.g. true leads to StatusConfirmed, since nothing here reads any flag.
        /// </summary>
        public static string StatusUnconfirmed
        {
            get { return GetTranslation("statusunconfirmed"); }
        }
        public static string StatusConfirmed
        {
            get { return GetTranslation("statusconfirmed"); }
        }
        public static string DeletingNotPossible
        {
            get { return GetTranslation("deletingnotpossible"); }
        }
        public static string Suppliers
        {
            get { return GetTranslation("suppliers"); }
        }
        public static string OutsItemsOpen
        {
            get { return GetTranslation("outsitemsopen"); }
        }
        public static string OutsItemsDue
        {
            get { return GetTranslation("outsitemsdue"); }
        }
        /// <summary>
        /// The ErrorWhile... and other error messages below only return text. They throw nothing
        /// and record nothing, and the failure itself is detected by the code that displays them.
        /// </summary>
        public static string ErrorWhileCreatingEmployee
        {
            get { return GetTranslation("errorwhilecreatingemployee"); }
        }
        public static string ErrorWhileUpdatingEmployee
        {
            get { return GetTranslation("errorwhileupdatingemployee"); }
        }
        public static string ErrorWhileCreatingPayOrder
        {
            get { return GetTranslation("errorwhilecreatingpayorder"); }
        }
        public static string TitleIsRequired
        {
            get { return GetTranslation("titleisrequired"); }
        }
        public static string SomethingWentWrong
        {
            get { return GetTranslation("somethingwentwrong"); }
        }
        /// <summary>
        /// FieldIsRequired takes no field name, so any message naming a specific field has to be
        /// assembled by its caller.
        /// </summary>
        public static string FieldIsRequired
        {
            get { return GetTranslation("fieldisrequired"); }
        }
        public static string CashFlow
        {
            get { return GetTranslation("cashflow"); }
        }
        public static string Because
        {
            get { return GetTranslation("because"); }
        }
        /// <summary>
        /// TotalEur only labels a total. No currency conversion or summing happens here, and FxRate
        /// further down likewise fetches no rate.
        /// </summary>
        public static string TotalEur
        {
            get { return GetTranslation("totaleur"); }
        }
        public static string DateOfMaturity
        {
            get { return GetTranslation("dateofmaturity"); }
        }
        public static string TravelExpenses
        {
            get { return GetTranslation("travelexpenses"); }
        }
        public static string DirectCostsPaid
        {
            get { return GetTranslation("directcostspaid"); }
        }
        public static string StaffAndTravelOrders
        {
            get { return GetTranslation("staffandtravelorders"); }
        }
        public static string BusinessTravelOrders
        {
            get { return GetTranslation("businesstravelorders"); }
        }
        public static string ByAccountingForTravelOrders
        {
            get { return GetTranslation("byaccountingfortravelorders"); }
        }
        public static string AuthorizingOfficer
        {
            get { return GetTranslation("authorizingofficer"); }
        }
        /// <summary>
        /// This and the following travel-order phrases are each a separate no-argument lookup.
        /// Joining them with names, dates and places, and choosing their order, is done by
        /// whichever code reads them.
        /// </summary>
        public static string OrderingItToTravel
        {
            get { return GetTranslation("orderingittotravel"); }
        }
        public static string AtWork
        {
            get { return GetTranslation("atwork"); }
        }
        public static string ItPaysForTravelExpenses
        {
            get { return GetTranslation("itpaysfortravelexpenses"); }
        }
        public static string PlaceOfDeparture
        {
            get { return GetTranslation("placeofdeparture"); }
        }
        public static string DepartureOn
        {
            get { return GetTranslation("departureon"); }
        }
        public static string WithUse
        {
            get { return GetTranslation("withuse"); }
        }
        public static string EndOfIncome
        {
            get { return GetTranslation("endofincome"); }
        }
        public static string ArrivalOf
        {
            get { return GetTranslation("arrivalof"); }
        }
        public static string CostName
        {
            get { return GetTranslation("costname"); }
        }
        public static string NumberOfDailyAllowance
        {
            get { return GetTranslation("numberofdailyallowance"); }
        }
        public static string ValueInCurrency
        {
            get { return GetTranslation("valueincurrency"); }
        }
        public static string ApplicantRecipient
        {
            get { return GetTranslation("applicantrecipient"); }
        }
        public static string Due
        {
            get { return GetTranslation("due"); }
        }
        public static string BankAccountsIndex
        {
            get { return GetTranslation("bankaccountsindex"); }
        }
        public static string NotDeleted
        {
            get { return GetTranslation("notdeleted"); }
        }
        public static string SwiftCode
        {
            get { return GetTranslation("swiftcode"); }
        }
        /// <summary>
        /// The digits in CreditorAcct1, CreditorAcct3 and DebtorAcct3 are copied into their keys.
        /// The numbering is not derived or checked here; each is a plain literal of its own.
        /// </summary>
        public static string CreditorAcct1
        {
            get { return GetTranslation("creditoracct1"); }
        }
        public static string CreditorAcct3
        {
            get { return GetTranslation("creditoracct3"); }
        }
        public static string DebtorAcct3
        {
            get { return GetTranslation("debtoracct3"); }
        }
        public static string AttachmentName
        {
            get { return GetTranslation("attachmentname"); }
        }
        public static string CounterBefore
        {
            get { return GetTranslation("counterbefore"); }
        }
        public static string CounterBy
        {
            get { return GetTranslation("counterby"); }
        }
        public static string TravelOrders
        {
            get { return GetTranslation("travelorders"); }
        }
        public static string Transportation
        {
            get { return GetTranslation("transportation"); }
        }
        /// <summary>
        /// At, InOn, Km and On below read the literals "at", "inon", "km" and "on". Keys are
        /// compared as whole literals, so "in" and "inon" are different entries even though one
        /// begins with the other.
        /// </summary>
        public static string At
        {
            get { return GetTranslation("at"); }
        }
        public static string InOn
        {
            get { return GetTranslation("inon"); }
        }
        public static string Km
        {
            get { return GetTranslation("km"); }
        }
        public static string WithTheTask
        {
            get { return GetTranslation("withthetask"); }
        }
        /// <summary>
        /// KmAtBeginning and KmAtEnd label two readings; no distance between them is calculated
        /// here.
        /// </summary>
        public static string KmAtBeginning
        {
            get { return GetTranslation("kmatbeginning"); }
        }
        public static string KmAtEnd
        {
            get { return GetTranslation("kmatend"); }
        }
        public static string On
        {
            get { return GetTranslation("on"); }
        }
        public static string UserNameExists
        {
            get { return GetTranslation("usernameexists"); }
        }
        public static string NotInCurrency
        {
            get { return GetTranslation("notincurrency"); }
        }
        public static string NotForPayout
        {
            get { return GetTranslation("notforpayout"); }
        }
        public static string FxRate
        {
            get { return GetTranslation("fxrate"); }
        }
        public static string Point
        {
            get { return GetTranslation("point"); }
        }
        public static string Residence
        {
            get { return GetTranslation("residence"); }
        }
        public static string DailyAllowNo
        {
            get { return GetTranslation("dailyallowno"); }
        }
        public static string DailyAllowAmount
        {
            get { return GetTranslation("dailyallowamount"); }
        }
        public static string DailyAllowBonus
        {
            get { return GetTranslation("dailyallowbonus"); }
        }
        public static string DebtStructures
        {
            get { return GetTranslation("debtstructures"); }
        }
        public static string DomesticCurrency
        {
            get { return GetTranslation("domesticcurrency"); }
        }
        /// <summary>
        /// CreateNewPaymentType and EditPaymentType read separate literals, so the create and edit
        /// titles can differ freely.
        /// </summary>
        public static string CreateNewPaymentType
        {
            get { return GetTranslation("createnewpaymenttype"); }
        }
        public static string EditPaymentType
        {
            get { return GetTranslation("editpaymenttype"); }
        }
        public static string CollectionCenter
        {
            get { return GetTranslation("collectioncenter"); }
        }
        public static string NonCash
        {
            get { return GetTranslation("noncash"); }
        }
        public static string PersonalIncomeType
        {
            get { return GetTranslation("personalincometype"); }
        }
        public static string MethodOfExecution
        {
            get { return GetTranslation("methodofexecution"); }
        }
        public static string Specification
        {
            get { return GetTranslation("specification"); }
        }
        public static string SummaryOrder
        {
            get { return GetTranslation("summaryorder"); }
        }
        public static string ReceivedBillsDetailed
        {
            get { return GetTranslation("receivedbillsdetailed"); }
        }
        public static string ReceivedBillsByItems
        {
            get { return GetTranslation("receivedbillsbyitems"); }
        }
        public static string InventoryState
        {
            get { return GetTranslation("inventorystate"); }
        }
        public static string Instructions
        {
            get { return GetTranslation("instructions"); }
        }
        public static string WhatIsNew
        {
            get { return GetTranslation("whatisnew"); }
        }
        public static string SeeVideoInstructions
        {
            get { return GetTranslation("seevideoinstructions"); }
        }
        public static string CheckOutQuestionsAndAnswers
        {
            get { return GetTranslation("checkoutquestionsandanswers"); }
        }
        public static string CommunicateQuestionToTheSupporter
        {
            get { return GetTranslation("communicatequestiontothesupporter"); }
        }
        public static string RemoteSupport
        {
            get { return GetTranslation("remotesupport"); }
        }
        public static string CloudSupportLogin
        {
            get { return GetTranslation("cloudsupportlogin"); }
        }
        public static string AboutPantheon
        {
            get { return GetTranslation("aboutpantheon"); }
        }
        /// <summary>
        /// VersionInfo, VersionWeb and VersionDB return label text, not version numbers. The key
        /// "versiondb" lowercases the trailing capitals like every other name.
        /// </summary>
        public static string VersionInfo
        {
            get { return GetTranslation("versioninfo"); }
        }
        public static string VersionWeb
        {
            get { return GetTranslation("versionweb"); }
        }
        public static string VersionDB
        {
            get { return GetTranslation("versiondb"); }
        }
        public static string Database
        {
            get { return GetTranslation("database"); }
        }
        public static string Legislation
        {
            get { return GetTranslation("legislation"); }
        }
        /// <summary>
        /// CollationServer and CollationDB are labels; no collation is queried or compared in these
        /// getters.
        /// </summary>
        public static string CollationServer
        {
            get { return GetTranslation("collationserver"); }
        }
        public static string CollationDB
        {
            get { return GetTranslation("collationdb"); }
        }
        /// <summary>
        /// Each help item has a matching Url property: WhatIsNew reads "whatisnew" for its label
        /// and WhatIsNewUrl reads "whatisnewurl" for its address. The pairing exists only in the
        /// names, and nothing in code links them, so a new help item needs both properties added.
        /// </summary>
        public static string WhatIsNewUrl
        {
            get { return GetTranslation("whatisnewurl"); }
        }
        public static string SeeVideoInstructionsUrl
        {
            get { return GetTranslation("seevideoinstructionsurl"); }
        }
        public static string CheckOutQuestionsAndAnswersUrl
        {
            get { return GetTranslation("checkoutquestionsandanswersurl"); }
        }
        public static string CommunicateQuestionToTheSupporterUrl
        {
            get { return GetTranslation("communicatequestiontothesupporterurl"); }
        }
        public static string RemoteSupportUrl
        {
            get { return GetTranslation("remotesupporturl"); }
        }
        public static string CloudSupportLoginUrl
        {
            get { return GetTranslation("cloudsupportloginurl"); }
        }
        /// <summary>
        /// ISpecifyThat, OfficiallyLeavesOn, In, WithTheAssignment and the approval phrases below
        /// are separate lookups with no parameters. The caller builds the full sentence around
        /// values it supplies.
        /// </summary>
        public static string ISpecifyThat
        {
            get { return GetTranslation("ispecifythat"); }
        }
        public static string OfficiallyLeavesOn
        {
            get { return GetTranslation("officiallyleaveson"); }
        }
        public static string In
        {
            get { return GetTranslation("in"); }
        }
        public static string WithTheAssignment
        {
            get { return GetTranslation("withtheassignment"); }
        }
        public static string OfficialTripToTheSupplier
        {
            get { return GetTranslation("officialtriptothesupplier"); }
        }
        public static string IApproveTheUse
        {
            get { return GetTranslation("iapprovetheuse"); }
        }
        /// <summary>
        /// The getter returns only the phrase; no advance amount is attached, formatted or limited
        /// here.
        /// </summary>
        public static string IApproveAnAdvancePaymentOf
        {
            get { return GetTranslation("iapproveanadvancepaymentof"); }
        }
        public static string TravelOrderNo
        {
            get { return GetTranslation("travelorderno"); }
        }
        public static string TravelAccount
        {
            get { return GetTranslation("travelaccount"); }
        }
        public static string TotalAmount
        {
            get { return GetTranslation("totalamount"); }
        }
        /// <summary>
        /// NumberOfHours and AmountOfDays only label counts; neither getter computes hours or days
        /// from any dates.
        /// </summary>
        public static string NumberOfHours
        {
            get { return GetTranslation("numberofhours"); }
        }
        public static string AmountOfDays
        {
            get { return GetTranslation("amountofdays"); }
        }
    }
}
}
