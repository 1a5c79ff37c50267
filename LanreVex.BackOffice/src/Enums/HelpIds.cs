/*
 * Gives back-office screens, worked examples, manual pages and error cases a help page id each.
 * The ids are string constants in one static class that has no state and no methods. Callers pick
 * a member by name, so code depends on the name, and the digits can change here without touching
 * callers. Where two members share a page, each repeats the literal instead of referring to the
 * other, so editing one leaves its twin on the old page. Because these are const, the compiler
 * copies each literal into every assembly that uses it, so a changed id reaches those assemblies
 * only after they are rebuilt.
 */
namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Id-jevi stranice čiji sadržaj se prikazuje u dialogu Help/Pomoć
    /// </summary>
    public static class HelpIds
    {

        /// <summary>
        /// Every value in this class is a help page id kept as a string, so it can go into a page
        /// request as it stands without conversion.
        /// </summary>
        public const string Root = "1007236";

        // Početak

        public const string Dashboard = "1000003840";
        /// <summary>
        /// The three dashboard help ids are shorter than the others, so code that reads these
        /// values must not assume a fixed length.
        /// </summary>
        public const string DashboardHelp1 = "7715";
        public const string DashboardHelp2 = "1000004646";
        /// <summary>
        /// Compared as text, "66" sorts after "1007236" because the first characters decide.
        /// Ordering these ids as strings therefore does not follow their numeric size, and lengths
        /// in this class run from two to ten characters.
        /// </summary>
        public const string DashboardHelp3 = "66";

        // Blagajna

        public const string POS = "1007492";
        public const string Journal = "1007496";
        /// <summary>
        /// The Example... members are the worked-example pages that go with the nearby main page,
        /// not separate screens.
        /// </summary>
        public const string ExamplePosNew = "1000002866";
        public const string ExamplePosCancel = "1000002868";
        public const string ExamplePosSummary = "1000002873";
        public const string ExamplePosDetailed = "1000002874";
        public const string ExamplePosReceivedCashDocuments = "1000002879";

        /// <summary>
        /// JournalExample stands apart from the ExamplePos... run, and unlike those it puts Example
        /// at the end of the name. Both spellings have to be searched when looking for a page's
        /// example id.
        /// </summary>
        public const string JournalExample = "1000002880";

        public const string POSIssuedBills = "1007497";
        /// <summary>
        /// The cash register has no plain cancel id in this class, only this partial cancel id and
        /// ExamplePosCancel, which has a different value.
        /// </summary>
        public const string POSPartialCancel = "1000001145";

        public const string Wholesale = "1007449";
        /// <summary>
        /// WholesaleSummary and WholesaleIssuedBills are numerically next to
        /// ReportsIssuedBillsUnconfirmed (1000001442 to 1000001444). They are still three distinct
        /// pages, so nearby values do not mean shared help.
        /// </summary>
        public const string WholesaleSummary = "1000001443";
        public const string WholesaleIssuedBills = "1000001444";
        /// <summary>
        /// This shares its value with OrderDelete, so both open the same help page.
        /// </summary>
        public const string WholesaleDelete = "1000000703";
        public const string WholesaleCancel = "1007490";

        public const string ReceivedBills = "1007437";
        public const string ReceivedBillsSummary = "1000001515";
        public const string ReceivedBillsBilling = "1000001516";
        /// <summary>
        /// ReceivedBillsDelete has its own id, unlike WholesaleDelete, which shares its id with
        /// OrderDelete. Changing the delete help for one of these documents does not carry over to
        /// the other.
        /// </summary>
        public const string ReceivedBillsDelete = "1000000678";
        public const string ReceivedBillsCancel = "1007488";

        // Izvještaji/Izvještaji za potrebe KEP

        public const string Reports = "1007499";

        // Izvještaji/Zalihe

        public const string ReportsStock = "1000000292";
        /// <summary>
        /// ReportsSerialNumbers and SerialNumbers share this value, so changing one alone splits
        /// pages that now open the same help.
        /// </summary>
        public const string ReportsStockCard = "1000000352";
        public const string ReportsSerialNumbers = "1000004423";
        public const string StockRecalc = "1000001786";

        // Izvještaji/Pakovanja

        public const string ReportsPackaging = "1000000293";

        public const string ReportsIssuedInvoicesBilling = "1000001625";
        /// <summary>
        /// This shares its value with TradeRecords, so both open the same help page.
        /// </summary>
        public const string ReportsIssuedInvoicesBillingDiffInPrice = "1000001753";
        public const string ReportsIssuedInvoicesBillingKEP = "1000002164";
        public const string ReportsIssuedBillsUnconfirmed = "1000001442";

        /// <summary>
        /// These two examples pair with ReportsIssuedInvoicesBilling and
        /// ReportsIssuedInvoicesBillingDiffInPrice. TradeRecords shares its main id with the second
        /// report, but TradeRecordsExample (1000003439) is a third, separate example page. The
        /// three examples differ even though two of their main pages coincide.
        /// </summary>
        public const string ReportsIssuedInvoicesBillingExample = "1000003437";
        public const string ReportsIssuedInvoicesBillingDiffInPriceExample = "1000003438";

        /// <summary>
        /// This is the same value as ReportsIssuedInvoicesBillingDiffInPrice.
        /// </summary>
        public const string TradeRecords = "1000001753";

        public const string TradeRecordsExample = "1000003439";

        public const string Balances = "1000002549";

        public const string SerialNumbers = "1000004423";

        public const string PriceChange = "1007498";
        public const string PriceChangeList = "1000000286";
        public const string PriceChangeWizard = "1000001785";

        public const string Inventory = "1007537";
        public const string InventoryList = "1007605";
        public const string InventoryListExample = "1000002938";

        /// <summary>
        /// List, Excess and Shortage each have an Inventory...Example member right after them.
        /// ExampleInventoryNew, ExampleInventoryPartialState and ExampleInventoryState in the
        /// manual section are further example ids with values of their own.
        /// </summary>
        public const string InventoryExcess = "1007607";
        public const string InventoryExcessExample = "1000002939";

        public const string InventoryShortage = "1007609";
        public const string InventoryShortageExample = "1000002940";

        public const string InventoryStock = "1000001179";
        public const string InventoryConfirmed = "1000001180";

        /// <summary>
        /// ManualDocuments in the cases section holds this same 1007500, so the two open one page.
        /// As with the other shared ids, the literal is written twice, so both have to be edited
        /// together to keep them matched.
        /// </summary>
        public const string Documents = "1007500";

        /// <summary>
        /// DocumentsExample (1000003476), ExampleDocuments (1000003409) and ExampleDocumentsNew
        /// (1000003410) are three different pages despite their similar names. Picking one by the
        /// name alone can open the wrong example.
        /// </summary>
        public const string DocumentsExample = "1000003476";

        public const string DocumentsEInvoice = "1000004616";

        /// <summary>
        /// ExampleTasks repeats this literal rather than referring to Tasks. Editing this value
        /// leaves ExampleTasks on the old page until its own literal is changed as well.
        /// </summary>
        public const string Tasks = "1000000986";

        /// <summary>
        /// The ...LicenseCM ids sit next to the page they belong to and are shown for that page's
        /// licence-limited case.
        /// </summary>
        public const string TasksLicenseCM = "1000004997";

        public const string DeleteInvoiceDocumentsLinks = "1000005868";

        public const string DeletedDocuments = "1000006056";

        public const string Employees = "1000000296";

        public const string EmployeesLicenseCM = "1000004993";

        public const string TravelOrders = "1000000297";

        /// <summary>
        /// The ...LicenseCM ids run from 1000004993 to 1000004999 with no value repeated. Each of
        /// the seven belongs to a single member, so a change to one licence page touches no other.
        /// </summary>
        public const string TravelOrdersLicenseCM = "1000004995";

        public const string Vehicles = "1000000298";

        public const string VehiclesLicenseCM = "1000004996";

        public const string Evaluation = "1000001777";
        public const string EvaluationExample = "1000003277";

        public const string Education = "1000005326";
        public const string EductaionCreate = "1000005327";

        public const string PaymentOrdersInPreparation = "1000000074";
        public const string PaymentOrdersInPayment = "1000000979";
        public const string SentPaymentOrders = "1000000980";
        public const string RealizedPaymentOrders = "1000000981";
        public const string Mistakes = "1000000982";
        /// <summary>
        /// CashTransactions has one id, while its examples further down are split four ways:
        /// received, issued, calculation and list. The four payment order ids and Mistakes each
        /// pair one to one with an Example... member named after them.
        /// </summary>
        public const string CashTransactions = "1000000970";
        public const string Expenditure = "1000000983";
        public const string CashierCalculation = "1000000984";
        public const string ReceiptsAndExpenditures = "1000000985";

        public const string PayOrdersIRIS = "1000000949";

        public const string BuyerOrder = "1000001224";
        public const string SupplierOrder = "1000001227";
        public const string BuyerOrderPositions = "1007560";
        public const string SupplierOrderPositions = "1007559";

        /// <summary>
        /// Only the buyer side has an order cancel id here; there is no SupplierOrderCancel member.
        /// The supplier and buyer advance payment cancels further down are separate ids.
        /// </summary>
        public const string BuyerOrderCancel = "1000002127";

        public const string Calendar = "1000002452";

        public const string DocumentTexts = "1007485";
        /// <summary>
        /// Creation pages are named both ways in this class: ...Create here and for PaymentTypes,
        /// Taxes, Jobs and Posts, and New... for measurement units, product classifications,
        /// product types and subjects. A search needs both forms.
        /// </summary>
        public const string DocumentTextCreate = "1000001422";

        public const string MeasurementUnits = "1007436";
        public const string NewMeasurementUnit = "1000001420";

        public const string PaymentTypes = "1007470";
        public const string PaymentTypesCreate = "1000001421";
        public const string PaymentTypesExample = "1000003470";
        public const string PaymentTypeNewExample = "1000003471";

        public const string ProductClassification = "1007433";
        public const string NewProductClassification = "1000001418";

        public const string Products = "1007432";
        
        public const string ProductTypes = "1007434";
        public const string NewProductType = "1000001419";

        public const string Subjects = "1007426";
        /// <summary>
        /// SubjectsEPayments holds this same value, so both open the same page.
        /// </summary>
        public const string NewSubject = "1000001407";
        public const string SubjectsTrrAccounts = "1000001247";
        public const string SubjectsLumpContracts = "1000001775";
        public const string SubjectsChangeWayOfSale = "1000001741";
        public const string SubjectsApprovals = "1000001966";
        /// <summary>
        /// This is the same id as NewSubject.
        /// </summary>
        public const string SubjectsEPayments = "1000001407";

        public const string Taxes = "1007468";
        public const string TaxesCreate = "1000004528";
        public const string TaxesExample = "1000003468";

        public const string Posts = "1000000349";
        public const string PostCreate = "1000001423";

        public const string FixedAssets = "1000002506";
        public const string FixedAssetsEdit = "1000003821";

        public const string SettingsWorkPlans = "1000004974";

        public const string SettingsCompany = "1007420";
        public const string SettingsCompanyLicenseCM = "1000004999";
        public const string SettingsCompanyExample = "1000003452";

        public const string SettingsCompanyUnit = "1000001744";
        public const string SettingsCompanyUnitExample = "1000003456";
        /// <summary>
        /// Company units and document types each have a plain ...Example and a ...NewExample id.
        /// The other settings pages have at most one example id, and SettingsDocuments has none.
        /// </summary>
        public const string SettingsCompanyUnitNewExample = "1000003457";

        public const string SettingsDocumentType = "1000001697";
        public const string SettingsDocumentTypeExample = "1000003460";
        public const string SettingsDocumentTypeNewExample = "1000003461";

        public const string SettingsDocuments = "1007531";

        public const string SettingsCashRegister = "1007529";
        public const string SettingsCashRegisterExample = "1000003466";

        public const string SettingsWholesale = "1007530";
        public const string SettingsWholesaleExample = "1000003473";

        public const string Users = "1007484";
        public const string UsersExample = "1000003478";

        public const string UsersCreate = "1000001694";
        public const string UsersCreateExample = "1000003479";

        /// <summary>
        /// SettingsWhSetWorkHours and SettingsWhEntryTypes share this value and open the same page.
        /// </summary>
        public const string SettingsWhSetWorkHours = "1000000768";
        /// <summary>
        /// Because this equals SettingsWhSetWorkHours, a switch that lists both as case labels
        /// fails to compile with a duplicate case. A Dictionary keyed by id also throws on Add when
        /// the second of them goes in.
        /// </summary>
        public const string SettingsWhEntryTypes = "1000000768";
        public const string SettingsWhAbsences = "1000000767";
        public const string SettingsWhEmployees = "1000000766";
        public const string SettingsWhEntryTypeGroups = "1000000828";
        public const string SettingsWorkflow = "1000006464";

        public const string ImportSettingsClassification = "1000004609";

        public const string WorkRecordsLicenseCM = "1000004994";

        public const string TimeRecords = "1000000574";
        public const string TimeRecordSettings = "1000000653";
        public const string TimeRecordsButtonDisplaySettings = "1000000755";
        public const string TimeRecordsIRIS = "1000000802";
        public const string TimeRecordsNewRecord = "1000000769";
        public const string TaCalendarRequest = "1000001152";
        public const string TaCalendarRequestExample = "1000003275";
        public const string AddTaCalendarRequest = "1000000780";
        public const string CalendarRequestWFMissing = "1000001181";
        public const string TimeRecordsNewAbsence = "1000001309";
        public const string TimeRecordsWorkPlanIRIS = "1000000977";
        public const string CalculateVacation = "1000004906";
        public const string CalculateVacationDetails = "1000004908";
        public const string CalculateVacationCreate = "1000004909";
        public const string CalculateVacationPrint = "1000004910";
        /// <summary>
        /// This value, 1000006788, lies well apart from the other CalculateVacation ids (1000004906
        /// to 1000004910). Ids in one group are not contiguous, and a new one cannot be worked out
        /// from its neighbours.
        /// </summary>
        public const string CalculateVacationProportional = "1000006788";
        public const string TimeRecordsDateOfEntryMissing = "1000005313";

        public const string EmployeeImageUpload = "1000000811";
        public const string EmployeeContactData = "1000000814";
        /// <summary>
        /// This is the help page tied to a limit of five active entries.
        /// </summary>
        public const string EmployeeMaxFiveActiveCM = "1000004988";
        public const string EmployeeCreateUser = "1000005005";

        /// <summary>
        /// This id is only four characters, like DashboardHelp1. Code that checks or pads ids to a
        /// fixed width would reject or alter it.
        /// </summary>
        public const string EmployeeForeigner = "1426";
        public const string EmployeeForeignerTaxReduct = "1002148";

        public const string WorkBookWorkPlace = "1000006927";

        public const string TimeAttendance = "1000000846";
        public const string TimeAttendanceExample = "1000003273";
        public const string MultiplePaymentMethods = "1000000826";
        public const string OrderCreateDocument = "1000000688";
        /// <summary>
        /// Despite the name, this holds a bare id of digits like every other member, not an
        /// address. It goes to the help lookup the same way as the rest.
        /// </summary>
        public const string CreateDocFromOrderInstructionsUrl = "1000000919";
        /// <summary>
        /// This shares its value with WholesaleDelete.
        /// </summary>
        public const string OrderDelete = "1000000703";

        public const string EmployeeBasicData = "1000000813";
        public const string WorkBook = "1000006164";
        public const string FamiliyMembers = "1000006478";
        public const string VariousBooklets = "1000006479";
        /// <summary>
        /// Foreigners (1000006677) is a separate page from EmployeeForeigner ("1426") and
        /// EmployeeForeignerTaxReduct ("1002148"). The three foreigner-named members open three
        /// different pages.
        /// </summary>
        public const string Foreigners = "1000006677";
        public const string EmployeeEducations = "1000006987";
        public const string EmployeeHealth = "1000006676";

        public const string Transfer = "1000001255";
        public const string TransferNew = "1000000852";
        public const string AccountCard = "1000000798";
        public const string AccountCardExample = "1000003442";
        public const string OutstandingItems = "1000000381";
        public const string DebtStructures = "1000000797";
        
        public const string IssuedAdvancePayments = "1000001509";
        public const string ReceivedAdvancePayments = "1000001435";

        public const string IssuedAdvancePaymentEdit = "1000001231";
        /// <summary>
        /// This shares its value with MoveAdvancePaymentLinksWholesale.
        /// </summary>
        public const string ReceivedAdvancePaymentEdit = "1000000927";
        public const string AdvancePaymentOrderBuyer = "1000001060";
        /// <summary>
        /// The advance payment order and cancel ids come in supplier and buyer pairs, and all four
        /// values differ. Neither side falls back to the other's page.
        /// </summary>
        public const string AdvancePaymentOrderSupplier = "1000001057";
        public const string AdvancePaymentCancelSupplier = "1000001567";
        public const string AdvancePaymentCancelBuyer = "1000001568";

        public const string ProductsBasicInfo = "1000000994";
        public const string ProductsPriceItems = "1000000971";
        public const string ProductsSerialNumbers = "1000002755";
        public const string ProductsPackaging = "1000002158";
        public const string ProductsSeparSaleCalc = "1000005161";
        public const string ProductsPartList = "1000005832";
        public const string ProductsCopyPartList = "1000005833";
        /// <summary>
        /// Each document kind has its own part list id: buyer order, supplier order, received
        /// bills, wholesale and POS all differ. A part list help change for one kind does not reach
        /// the others.
        /// </summary>
        public const string PartListOrderBuyer = "1000005835";
        public const string PartListOrderSupplier = "1000005852";
        public const string PartListReceivedBills = "1000005848";
        public const string PartListWholesale = "1000005850";
        public const string PartListPOS = "1000005851";

        /// <summary>
        /// This is the same value as ReceivedAdvancePaymentEdit.
        /// </summary>
        public const string MoveAdvancePaymentLinksWholesale = "1000000927";
        public const string MoveAdvancePaymentLinksReceivedBills = "1000000928";
        public const string MoveAdvancePaymentLinksPOS = "1000002228";
        public const string MoveAdvancePaymentLinksCreated = "1000000973";
        public const string MoveAdvancePaymentLinksExistOnBuyer = "1000000972";
        public const string MoveAdvancePaymentLinksExistOnSupplier = "1000000974";
        public const string MoveHasConnectedAdvancePayment = "1000001738";
        public const string MoveHasCashExpenditureOrTransfer = "1000001453";
        public const string MoveDocumentConnect = "1000001749";
        public const string MoveErrorCorrective = "1000001773";
        public const string MovePrintFromTo = "1000002170";

        public const string CurrencyChangeInvoice = "1000001038";

        public const string SubjectPIB = "1000001190";

        public const string Blocade = "1000001221";

        public const string Jobs = "1000001211";

        public const string JobsLicenseCM = "1000004998";

        public const string JobsCreate = "1000001424";

        public const string DailyWages = "1000002890";

        /// <summary>
        /// This and members such as DocTypeSettingsError, LpfrCommunicationError,
        /// CalendarRequestWFMissing, TimeRecordsDateOfEntryMissing and GoogleMapKeyInvalid are
        /// named after a condition rather than a screen. They are still plain ids like the rest and
        /// carry no logic of their own.
        /// </summary>
        public const string FiscalizedDocumentCannotDelete = "1000001300";

        public const string DocTypeSettingsError = "1000001660";

        public const string SignatureWizard = "1000001735";

        public const string LpfrCommunicationError = "1000002126";

        public const string Mailboxes = "1000002251";

        /// <summary>
        /// These import ids have values separate from Mailboxes, DailyWages and the workflow pages
        /// they relate to by name. ImportSettingsClassification, higher up in the class, is a
        /// fourth import id.
        /// </summary>
        public const string ImportMailboxes = "1000003448";
        public const string ImportDailyWages = "1000003504";
        public const string ImportWorkflowDefinitions = "1000003503";

        // Moj profil
        public const string UserNewPassword = "1000000285";
        public const string EmailSettings = "1000003942";

        // Uputstva
        public const string UserManualAdvancePayment = "1000002963";
        /// <summary>
        /// Each UserManual... id is shared with the Example... member of the same topic further
        /// down, so the two lists open the same pages.
        /// </summary>
        public const string UserManualReceivedBillCancel = "1000002967";
        public const string UserManualConnectDocuments = "1000003016";
        /// <summary>
        /// Among the received bills examples, only the advance payment, cancel and connect-document
        /// ones share a value with a UserManual... member. New, Summary and Detailed have ids of
        /// their own.
        /// </summary>
        public const string ExampleReceivedBillsNew = "1000002934";
        public const string ExampleReceivedBillsSummary = "1000003035";
        public const string ExampleReceivedBillsDetailed = "1000003036";
        /// <summary>
        /// This equals UserManualAdvancePayment.
        /// </summary>
        public const string ExampleReceivedBillsAdvancePayment = "1000002963";
        /// <summary>
        /// This equals UserManualReceivedBillCancel.
        /// </summary>
        public const string ExampleReceivedBillsCancel = "1000002967";
        /// <summary>
        /// This equals UserManualConnectDocuments.
        /// </summary>
        public const string ExampleReceivedBillsConnectDoc = "1000003016";
        public const string ExampleIssuedAdvancePaymentNew = "1000002959";
        public const string ExampleIssuedAdvancePaymentCancel = "1000003062";
        public const string ExampleIssuedAdvancePaymentList = "1000003064";
        public const string ExampleReceivedAdvancePaymentNew = "1000002912";
        public const string ExampleReceivedAdvancePaymentCancel = "1000002914";
        public const string ExampleReceivedAdvancePaymentList = "1000002916";
        public const string ExampleOrderBuyerNew = "1000003136";
        public const string ExampleOrderBuyerCreateAdvancePayment = "1000003259";
        public const string ExampleOrderBuyerCreateInvoice = "1000003394";
        public const string ExampleOrderBuyerList = "1000003404";
        public const string ExampleOrderSupplierNew = "1000003406";
        public const string ExampleOrderSupplierCreateAdvancePayment = "1000003408";
        public const string ExampleOrderSupplierCreateInvoice = "1000003411";
        public const string ExampleOrderSupplierList = "1000003413";
        /// <summary>
        /// ReceiptFromCalendar sits among the example ids but has no Example prefix. Its place in
        /// the list says nothing about its kind.
        /// </summary>
        public const string ReceiptFromCalendar = "1000004591";

        // Manuali - IRIS-2016
        public const string ExampleWholesaleNew = "1000002961";
        public const string ExampleWholesaleCancel = "1000002966";
        public const string ExampleWholesaleCommision = "1000003032";
        public const string ExampleWholesaleCashReg = "1000003038";
        public const string ExampleWholesaleConnectDoc = "1000003419";
        public const string ExampleWholesaleSummary = "1000003073";
        public const string ExampleWholesaleDetailed = "1000003074";
        public const string ExampleTransferNew = "1000003256";
        public const string ExampleTransferList = "1000003257";
        public const string ExampleInventoryNew = "1000002928";
        public const string ExampleInventoryPartialState = "1000002930";
        public const string ExampleInventoryState = "1000002931";
        public const string ExamplePriceChangeNew = "1000002942";
        public const string ExamplePriceChangeList = "1000002945";
        public const string ExampleDocumentsNew = "1000003410";
        public const string ExampleStock = "1000003435";
        public const string ExampleStockCard = "1000003436";
        public const string ExampleOutstandingItems = "1000003440";
        /// <summary>
        /// The ExampleSubjects... ids here are distinct from ExampleSubjects in the cases examples.
        /// That one shares 1000006618 with ManualPostalCodes and ManualDocumentation, so similar
        /// names open unrelated pages.
        /// </summary>
        public const string ExampleSubjectsNew = "1000002919";
        public const string ExampleSubjectsNewInModal = "1000002920";
        public const string ExampleSubjectsList = "1000002918";
        public const string ExampleSubjectsImport = "1000002921";
        public const string ExampleProductsNew = "1000002924";
        public const string ExampleProductsList = "1000002923";
        public const string ExampleProductsImport = "1000002925";
        public const string ExampleProductsImportPrices = "1000003421";
        public const string ExampleProductClassificationsNew = "1000003424";
        public const string ExampleProductClassificationsList = "1000003423";
        public const string ExampleProductTypesNew = "1000003428";
        public const string ExampleProductTypesList = "1000003427";
        public const string ExampleMeasUnitNew = "1000003447";
        public const string ExampleMeasUnitList = "1000003446";
        public const string ExamplePaymentOrdersInPreparation = "1000003050";
        public const string ExamplePaymentOrdersInPayment = "1000003051";
        public const string ExampleSentPaymentOrders = "1000003052";
        public const string ExampleRealizedPaymentOrders = "1000003053";
        public const string ExampleMistakes = "1000003054";
        public const string ExampleCashTransactionsReceived = "1000003056";
        public const string ExampleCashTransactionsIssued = "1000003057";
        public const string ExampleCashTransactionsCalculation = "1000003058";
        public const string ExampleCashTransactionsList = "1000003059";
        public const string ExampleEmployeeNew = "1000003067";
        public const string ExampleEmployeeImage = "1000003262";
        public const string ExampleEmployeeContactData = "1000003415";
        public const string ExampleEmployeeList = "1000003263";
        public const string ExampleTimeRecordsSettings = "1000003266";
        public const string ExampleTimeRecordsList = "1000003267";
        public const string ExampleTimeRecordsNewRecord = "1000003270";
        public const string ExampleTimeRecordsNewAbsence = "1000003271";
        public const string ExampleTravelOrderNew = "1000003279";
        public const string ExampleTravelOrderList = "1000003280";
        /// <summary>
        /// TravelOrdersNewRecord, TravelOrdersCopyExpense, TravelOrdersRenumber and
        /// TravelOrdersPrint sit in the example run without the Example prefix. Their position
        /// inside that run does not make them example pages.
        /// </summary>
        public const string TravelOrdersNewRecord = "1000004635";
        public const string TravelOrdersCopyExpense = "1000006758";
        public const string TravelOrdersRenumber = "1000006757";
        public const string TravelOrdersPrint = "1000006525";
        public const string ExampleVehiclesNew = "1000003282";
        public const string ExampleVehiclesList = "1000003283";
        public const string ExampleDocumentTextNew = "1000003484";
        public const string ExampleDocumentTextList = "1000003483";
        public const string ExamplePostsNew = "1000003487";
        public const string ExamplePostsList = "1000003486";
        public const string ExampleTimeIntervals = "1000003495";
        public const string ExampleSetWorkHoursRegime = "1000003494";
        public const string ExampleWorkObligations = "1000003491";
        public const string ExampleHolidays = "1000003493";
        public const string ExampleVariousTasks = "1000003492";
        public const string ExampleJobsNew = "1000003490";
        public const string ExampleJobsList = "1000003489";
        /// <summary>
        /// These share their values with ExampleWOSEWorkDone and ExampleWOMFWorkDone.
        /// </summary>
        public const string ManufacturingExampleSE = "1000003449";
        public const string ManufacturingExampleMF = "1000003450";

        public const string GoogleMapKeyInvalid = "1000004226";

        // Glavni izbornik mobilne aplikacije
        public const string ShowMobileMenuInstances = "1000004201";

        // Rate
        public const string Installments = "1000004308";

        // Način dostave
        public const string DeliveryTypesNew = "1000004546";
        public const string DeliveryTypesList = "1000004545";

        // Radni nalog SE
        public const string WOSEList = "1000002946";
        public const string WOSEMaterials = "1000002953";
        public const string WOSEIssuedMaterial = "1000004638";
        public const string WOSEIssuedMaterialSerialNumbers = "1000005917";
        public const string WOSENewMaterial = "1000006132";
        public const string WOSEOperations = "1000002954";
        public const string WOSEWorkDone = "1000004634";
        public const string WOSENewOperation = "1000006138";
        public const string WOSEReceive = "1000002955";
        public const string WOSEReceiveSerialNumbers = "1000005918";
        public const string WOSEDocuments = "1000006993";

        public const string ExampleWOSEList = "1000003416";
        public const string ExampleWOSEIssuedMaterial = "1000004642";
        /// <summary>
        /// This is the same value as ManufacturingExampleSE.
        /// </summary>
        public const string ExampleWOSEWorkDone = "1000003449";
        public const string ExampleWOSEReceive = "1000004643";
        public const string WOMFList = "1000002947";
        public const string WOMFMaterials = "1000002950";
        public const string WOMFIssuedMaterial = "1000004639";
        public const string WOMFIssuedMaterialSerialNumbers = "1000005919";
        public const string WOMFNewMaterial = "1000006148";
        public const string WOMFOperations = "1000002951";
        public const string WOMFWorkDone = "1000004633";
        public const string WOMFNewOperation = "1000006149";
        public const string WOMFReceive = "1000002952";
        public const string WOMFReceiveSerialNumbers = "1000005920";
        public const string WOMFDocuments = "1000006991";

        // Servisni radni nalog
        public const string WOSVCList = "1000005930";
        public const string WOSVCMaterials = "1000005938";
        public const string WOSVCIssuedMaterial = "1000005943";
        public const string WOSVCNewMaterial = "1000005944";
        public const string WOSVCOperations = "1000005936";
        public const string WOSVCWorkDone = "1000005939";
        public const string WOSVCNewOperation = "1000005940";
        /// <summary>
        /// Only the service work orders have tool ids. Only the SE and MF groups have
        /// ...SerialNumbers variants for issued material and receiving, so the three work order
        /// groups are not mirror images.
        /// </summary>
        public const string WOSVCTools = "1000005937";
        public const string WOSVCNewTool = "1000005942";
        /// <summary>
        /// The ...Documents ids for the SE, MF and service orders are 1000006993, 1000006991 and
        /// 1000006989, which makes them three separate pages.
        /// </summary>
        public const string WOSVCDocuments = "1000006989";

        /// <summary>
        /// The ExampleWOMF... ids follow the service work order block rather than the WOMF... ids
        /// they go with. Find them by prefix, not by position in the file.
        /// </summary>
        public const string ExampleWOMFList = "1000003417";
        public const string ExampleWOMFIssuedMaterial = "1000004640";
        /// <summary>
        /// This is the same value as ManufacturingExampleMF.
        /// </summary>
        public const string ExampleWOMFWorkDone = "1000003450";
        public const string ExampleWOMFReceive = "1000004641";

        /// <summary>
        /// The names in this group are used as they stand, and each maps to its own help page id.
        /// </summary>
        public const string IRIS6651 = "1000004884";
        public const string IRIS6652 = "1000004885";
        /// <summary>
        /// The values in this run do not follow the order of the names. IRIS6653 has the lowest
        /// value, 1000004883, and IRIS6655 and IRIS6656 hold 1000004888 and 1000004887. A value
        /// cannot be read off the number in a name.
        /// </summary>
        public const string IRIS6653 = "1000004883";
        public const string IRIS6654 = "1000004886";
        public const string IRIS6655 = "1000004888";
        public const string IRIS6656 = "1000004887";

        public const string IRIS1006038 = "1000005731";
        public const string IRIS4791 = "1000005737";
        public const string IRIS7919 = "1000006413";

        /// <summary>
        /// The digits in this member's name differ from its value, 1000006672, so the name gives no
        /// way to derive the id.
        /// </summary>
        public const string IRIS1000000482 = "1000006672";

        // Predmeti/Manualni predmeti
        public const string ManualCases = "1000006614";
        public const string ManualCaseDetails = "1000006620";
        public const string ManualRelatedCases = "1000006621";
        public const string ManualCaseParticipants = "1000006925";
        public const string ManualCaseEvents = "1000006622";
        public const string ManualCaseDocuments = "1000006623";
        public const string ManualNewDocument = "1000006693";
        public const string ManualFinancialOverview = "1000006624";
        public const string ManualCreateCase = "1000006625";
        public const string ManualEvents = "1000006615";

        // Predmeti/Manualni dogadjaji
        public const string ManualDocuments = "1007500";
        public const string ManualTasks = "1000006617";
        /// <summary>
        /// This reuses the Subjects help id.
        /// </summary>
        public const string ManualSubjects = "1007426";
        /// <summary>
        /// ManualPostalCodes, ManualDocumentation and ExampleSubjects all share this value.
        /// </summary>
        public const string ManualPostalCodes = "1000006618";
        public const string ManualDocumentation = "1000006618";
        /// <summary>
        /// ManualTemplates (1000006929) and ExampleTemplates (1000006938) are different pages, as
        /// are the manual and example ids for new documents and events.
        /// </summary>
        public const string ManualTemplates = "1000006929";
        /// <summary>
        /// Five manual entries share this value, so they all open one page.
        /// </summary>
        public const string ManualCompany = "1000006619";
        /// <summary>
        /// Giving one of these five entries its own page means changing only that member's literal.
        /// The other four keep 1000006619 and go on opening the shared page.
        /// </summary>
        public const string ManualBusUnits = "1000006619";
        public const string ManualDocType = "1000006619";
        public const string ManualWorkRecords = "1000006619";
        public const string ManualUsers = "1000006619";
        /// <summary>
        /// ManualSettings does not take the 1000006619 shared by the company, units, document type,
        /// work records and users entries around it. It has its own id from a lower range.
        /// </summary>
        public const string ManualSettings = "1000003475";
        /// <summary>
        /// This is the same value as ManualCaseEvents.
        /// </summary>
        public const string ManualCaseEvent = "1000006622";

        // Predmeti/Primeri
        public const string ExampleCases = "1000006612";
        public const string ExampleRelatedCases = "1000006770";
        public const string ExampleCaseParticipants = "1000006932";
        /// <summary>
        /// ExampleAddEvent and ExampleCaseEvent share this value.
        /// </summary>
        public const string ExampleAddEvent = "1000006787";
        public const string ExampleNewDocument = "1000006786";
        public const string ExampleFinancialOverview = "1000006771";
        public const string ExampleCreateCase = "1000006769";
        public const string ExampleEvents = "1000006613";
        public const string ExampleCaseDocuments = "1000006760";
        /// <summary>
        /// ExampleCaseTasks (1000006762) and ExampleTasks, which reuses the main Tasks id, open
        /// different pages even though both are examples for tasks.
        /// </summary>
        public const string ExampleCaseTasks = "1000006762";
        public const string ExampleCaseRegister = "1000006753";
        public const string ExampleCaseSettings = "1000006764";
        public const string ExampleTemplates = "1000006938";
        public const string ExampleSubjects = "1000006618";
        /// <summary>
        /// This reuses the SettingsDocuments id.
        /// </summary>
        public const string ExampleSettings = "1007531";
        /// <summary>
        /// Unlike ExampleSettings and ExampleTasks beside it, ExampleDocuments does not reuse the
        /// main page id. The Documents value 1007500 is shared with ManualDocuments instead.
        /// </summary>
        public const string ExampleDocuments = "1000003409";
        public const string ExampleCaseEvent = "1000006787";
        /// <summary>
        /// This reuses the Tasks id.
        /// </summary>
        public const string ExampleTasks = "1000000986";
    }
}
