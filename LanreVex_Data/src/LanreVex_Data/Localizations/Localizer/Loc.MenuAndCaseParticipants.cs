/*
 * Supplies the user-interface texts as static, read-only string properties of Loc, reached as
 * Localizer.Loc plus the property name. Each property passes one fixed key to GetTranslation and
 * returns the result unchanged. No property stores anything, so every read calls GetTranslation
 * again and returns what it yields at that moment, not a value captured earlier. In each shown
 * property the key is the property name in lower case with underscores kept, so the key behind a
 * label can be found from its name. The properties fall into loose topic groups: case
 * participants, MFA login, the main menu, HR records, GPS locations and password change.
 */
using System;

namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    public static partial class Loc
    {

        /// <summary>
        /// The numbered ProfessionalCompetence properties each read their own key, with the digit
        /// kept in it, so 7, 8 and 9 are three separate entries rather than one text taking a
        /// number. Another number would need its own property and key written the same way.
        /// </summary>
        public static string ProfessionalCompetence7 => GetTranslation("professionalcompetence7");
        public static string ProfessionalCompetence8 => GetTranslation("professionalcompetence8");
        public static string ProfessionalCompetence9 => GetTranslation("professionalcompetence9");
		public static string SchoolCompletionDate => GetTranslation("schoolcompletiondate");
		public static string Unemployed => GetTranslation("unemployed");
		public static string LevelAndTypeOfQualification => GetTranslation("levelandtypeofqualification");
		public static string SummingUpTheScores => GetTranslation("summingupthescores");
        /// <summary>
        /// This property only returns text. It builds, checks or opens no URL, so whatever
        /// GetTranslation returns for this key is exactly what a caller gets as the link text.
        /// </summary>
        public static string ThereIsAlreadyDataInCalendarForWorkHelpUrl => GetTranslation("thereisalreadydataincalendarforworkhelpurl");
        public static string TransferSerialQtyZero => GetTranslation("transferserialqtyzero");
        public static string PriceInCurrency => GetTranslation("priceincurrency");
        /// <summary>
        /// Rabate1, Rabate2 and RabateSR keep their spelling in both the name and the key. Renaming
        /// a property leaves its lookup as it is, though every caller must be renamed with it.
        /// Editing the key string instead makes the property read a different entry.
        /// </summary>
        public static string Rabate1 => GetTranslation("rabate1");
        public static string Rabate2 => GetTranslation("rabate2");
        public static string RabateSR => GetTranslation("rabatesr");
        public static string Name3 => GetTranslation("name3");

        /// <summary>
        /// The properties from here through CreateInvoiceFromSelected hold the case-participant and
        /// performed-task texts. Each one is independent of the others, so moving or regrouping
        /// them within the class changes nothing when they are read.
        /// </summary>
        public static string CaseParticipants => GetTranslation("caseparticipants");
        public static string ShareOfCosts => GetTranslation("shareofcosts");
        public static string Witness => GetTranslation("witness");
        public static string Expert => GetTranslation("expert");
        /// <summary>
        /// TotalShareExceeds100 only returns text and enforces no share limit. The 100 is just part
        /// of the property name and the key string; no code here uses it as a value.
        /// </summary>
        public static string TotalShareExceeds100 => GetTranslation("totalshareexceeds100");
        public static string DeleteParticipantConfirm => GetTranslation("deleteparticipantconfirm");
        public static string NoParticipants => GetTranslation("noparticipants");
        public static string DeleteParticipantError => GetTranslation("deleteparticipanterror");
        public static string InvalidShareValue => GetTranslation("invalidsharevalue");
        public static string AddSubject => GetTranslation("addsubject");
        public static string AddSubjectType => GetTranslation("addsubjecttype");
        public static string AddParticipant => GetTranslation("addparticipant");
        public static string RequiredSubjectAndSubjectType => GetTranslation("requiredsubjectandsubjecttype");
        public static string EditShareOfCosts => GetTranslation("editshareofcosts");
        /// <summary>
        /// ShareOfCostsRange, like InvalidShareValue above, passes no bounds to GetTranslation. Any
        /// range the text mentions has to come from the translation itself, since nothing here adds
        /// numbers to it.
        /// </summary>
        public static string ShareOfCostsRange => GetTranslation("shareofcostsrange");
        public static string Participant => GetTranslation("participant");
        public static string PerformedTasks => GetTranslation("performedtasks");
        public static string TimeH => GetTranslation("timeh");
        public static string Invoiced => GetTranslation("invoiced");
        public static string CreateInvoiceFromSelected => GetTranslation("createinvoicefromselected");

        /// <summary>
        /// In the MFA group the upper-case prefix is still lowered in the key, so MFAPhone reads
        /// 'mfaphone' and MFATokenValidHours reads 'mfatokenvalidhours', the same rule the rest of
        /// the class follows.
        /// </summary>
        public static string MFAPhone => GetTranslation("mfaphone");
        public static string MFATokenValidHours => GetTranslation("mfatokenvalidhours");
        public static string MFATokenLength => GetTranslation("mfatokenlength");
        /// <summary>
        /// The get-and-return form used here and the expression-bodied form above compile to the
        /// same thing: a get-only property that calls GetTranslation on every read. Either style
        /// works for a new key.
        /// </summary>
        public static string LoginMfa  { get { return GetTranslation("loginmfa"); } }
        public static string PhoneNumber  { get { return GetTranslation("phonenumber"); } }
        public static string Token { get { return GetTranslation("token"); } }
        public static string SendToken { get { return GetTranslation("sendtoken"); } }

        /// <summary>
        /// ProfessionName, SchoolName and LevelName read three separate keys. A screen that shows
        /// profession, school and level labels side by side gets each from its own entry.
        /// </summary>
        public static string ProfessionName { get { return GetTranslation("professionname"); } }
        public static string SchoolName { get { return GetTranslation("schoolname"); } }
        public static string LevelName { get { return GetTranslation("levelname"); } }

        /// <summary>
        /// The extra spaces around =&gt; here and on nearby lines are layout only. The key string
        /// alone selects the text, and none of the keys contains a space.
        /// </summary>
        public static string AddingOnDailyPlan  =>  GetTranslation("addingondailyplan"); 
        public static string SelectDailyPlan  =>  GetTranslation("selectdailyplan"); 
        public static string AddingOnLastInWorkDailyPlan  => GetTranslation("addingonlastinworkdailyplan"); 

        public static string NoEventsFound=>  GetTranslation("noeventsfound");
        public static string ShowPastEvents => GetTranslation("showpastevents");
        /// <summary>
        /// UserAbsence and the absence properties that follow, such as AbsenceFrom and
        /// SubstituteUser, each read a separate key. A change to one label's wording does not carry
        /// over to the others.
        /// </summary>
        public static string UserAbsence => GetTranslation("userabsence");
       
        public static string History => GetTranslation("history");
        public static string AbsenceFrom => GetTranslation("absencefrom");
        public static string AbsentEmployee => GetTranslation("absentemployee");
        public static string GetTasks => GetTranslation("gettasks");
        public static string SubstituteUser => GetTranslation("substituteuser");
        public static string UserSiteUrl => GetTranslation("usersiteurl");
        /// <summary>
        /// This long name maps to an equally long single key. Nothing here splits it into parts or
        /// builds it from smaller texts.
        /// </summary>
        public static string FiscalWorkplaceClosedCannotCreateNewDoc => GetTranslation("fiscalworkplaceclosedcannotcreatenewdoc");
        public static string CreateJournalForDate => GetTranslation("createjournalfordate");
        public static string JournalSuccessfullyCreated => GetTranslation("journalsuccessfullycreated");


        public static string VatCodeWithReversePaymentPos => GetTranslation("vatcodewithreversepaymentpos");

        public static string DocumentTypeAndItemsSelect  =>  GetTranslation("documenttypeanditemsselect");

        public static string ItemSelect  =>  GetTranslation("itemselect");

        public static string DeleteDocumentConfirm  =>  GetTranslation("deletedocumentconfirm");
        public static string Connections => GetTranslation("connections");


        public static string WorkType { get { return GetTranslation("worktype"); } }

        /// <summary>
        /// The three authentication labels read separate keys, one for the general heading and one
        /// for each authentication type. A list offering these types gets each label from its own
        /// entry.
        /// </summary>
        public static string Authentication  =>  GetTranslation("authentication");
        public static string AuthenticationTypeSQLAuth  =>  GetTranslation("authenticationtypesqlauth");
        public static string AuthenticationTypeHostSupportAuth  =>  GetTranslation("authenticationtypehostsupportauth");
        /// <summary>
        /// The host-support texts for a missing request id, partner user and partner credentials
        /// are three separate keys, so each missing input can be reported with its own message.
        /// </summary>
        public static string HostSupportLoginRequestIdRequired => GetTranslation("hostsupportloginrequestidrequired");
        public static string HostSupportPartnerUserRequired => GetTranslation("hostsupportpartneruserrequired");
        public static string HostSupportPartnerCredentialsRequired => GetTranslation("hostsupportpartnercredentialsrequired");
        public static string GetRequests => GetTranslation("getrequests");
        /// <summary>
        /// The all-capital name UID still reads the lower-case key 'uid', following the same
        /// name-to-key rule as every other property here.
        /// </summary>
        public static string UID => GetTranslation("uid");
        /// <summary>
        /// Inside Loc, the simple name DateTime used in an expression means this string property,
        /// not the System type. Code in this class needing the type, for example its Now member,
        /// must write System.DateTime in full.
        /// </summary>
        public static string DateTime  =>  GetTranslation("datetime");
        public static string Databases  =>  GetTranslation("databases");
        public static string NoDatabasesAvailableForConnection  =>  GetTranslation("nodatabasesavailableforconnection");
        public static string Support => GetTranslation("support");

        public static string AreYouReallyWantCloseWorkOrder  =>  GetTranslation("areyoureallywantcloseworkorder");

        public static string SelectReasonForScrap  =>  GetTranslation("selectreasonforscrap");

        public static string SelectReasonForRepair  =>  GetTranslation("selectreasonforrepair");

        public static string SelectReasonForHoldUp  =>  GetTranslation("selectreasonforholdup");
        public static string NoDocumentConnections => GetTranslation("nodocumentconnections");
        public static string ServiceDate => GetTranslation("servicedate");
        public static string NoPerformedTasks => GetTranslation("noperformedtasks");
        public static string CaseDeleteError => GetTranslation("casedeleteerror");

        /// <summary>
        /// MfaPaymentRequired and MfaPaymentRequiredLogin read two distinct keys, so the login
        /// wording can differ from the general one without any change here.
        /// </summary>
        public static string ActionAuthValid => GetTranslation("actionauthvalid");
        public static string MfaPaymentRequired  =>  GetTranslation("mfapaymentrequired");
        public static string OrderMfaEmessage  =>  GetTranslation("ordermfaemessage");
        public static string PoaLoginDescription  =>  GetTranslation("poalogindescription");
        public static string MfaPaymentRequiredLogin  =>  GetTranslation("mfapaymentrequiredlogin");

        /// <summary>
        /// The space before the parenthesis in this call is allowed by C# and changes nothing. The
        /// call is the same as in every other property.
        /// </summary>
        public static string Alternative => GetTranslation ("alternative");

        public static string ShortCaseDescription  =>  GetTranslation("shortcasedescription");

        /// <summary>
        /// From here the main-menu labels carry the Menu_ prefix in both name and key, for example
        /// Menu_Orders reading 'menu_orders'. The underscore stays in the key rather than being
        /// dropped.
        /// </summary>
        public static string Menu_Orders  =>  GetTranslation("menu_orders");

        public static string Menu_BuyerOrders  =>  GetTranslation("menu_buyerorders");

        public static string Menu_SupplierOrders  =>  GetTranslation("menu_supplierorders");

        public static string Menu_OrdersCalendar  =>  GetTranslation("menu_orderscalendar");

        public static string Menu_OrderPlanning  =>  GetTranslation("menu_orderplanning");

        public static string Menu_OrdersShippingList  =>  GetTranslation("menu_ordersshippinglist");

        public static string Menu_BuyerOrderBilling  =>  GetTranslation("menu_buyerorderbilling");

        public static string Menu_SupplierOrderBilling  =>  GetTranslation("menu_supplierorderbilling");

        public static string Menu_DisplayUPN  =>  GetTranslation("menu_displayupn");

        public static string Menu_OrderPositionOverview  =>  GetTranslation("menu_orderpositionoverview");

        public static string Menu_OrderMassPrint  =>  GetTranslation("menu_ordermassprint");

        public static string Menu_Procurement => GetTranslation("menu_procurement");

        public static string Menu_IssuedInvoice  =>  GetTranslation("menu_issuedinvoice");
        public static string Menu_WholesaleInvoiceDocument  =>  GetTranslation("menu_wholesaleinvoicedocument");
        public static string Menu_AdvancePayment  =>  GetTranslation("menu_advancepayment");
        public static string Menu_POS  =>  GetTranslation("menu_pos");
        public static string Menu_RetailPOS  =>  GetTranslation("menu_retailpos");
        public static string Menu_CashRegisterClosings  =>  GetTranslation("menu_cashregisterclosings");

        public static string Menu_ReceivedBill  =>  GetTranslation("menu_receivedbill");
        public static string Menu_ReceivedBillDocument  =>  GetTranslation("menu_receivedbilldocument");
        public static string Menu_IssuedAdvancePayment  =>  GetTranslation("menu_issuedadvancepayment");
        public static string Menu_ProcurementExciseDuty  =>  GetTranslation("menu_procurementexciseduty");
        public static string Menu_WarehouseTransfers => GetTranslation("menu_warehousetransfers");
        public static string Menu_PriceChange => GetTranslation("menu_pricechange");
        public static string Menu_Inventory => GetTranslation("menu_inventory");
        /// <summary>
        /// Menu_PriodicInvoicing, Menu_CommisionApplication and, further down,
        /// Menu_LoandsAndLeasings keep their spelling in both name and key. Renaming a property
        /// leaves its lookup as it is but breaks every caller. Editing the key string makes it read
        /// a different entry.
        /// </summary>
        public static string Menu_PriodicInvoicing => GetTranslation("menu_priodicinvoicing");
        public static string Menu_CommisionApplication => GetTranslation("menu_commisionapplication");

        public static string Menu_PrepareCassasconta => GetTranslation("menu_preparecassasconta");
        public static string Menu_CustomsWarehouses => GetTranslation("menu_customswarehouses");
        public static string Menu_ExciseWarehouses => GetTranslation("menu_excisewarehouses");

        public static string Menu_Stock  =>  GetTranslation("menu_stock");

        public static string Menu_IssuedInvoicesReport  =>  GetTranslation("menu_issuedinvoicesreport");
        public static string Menu_ReceivedBillsReport  =>  GetTranslation("menu_receivedbillsreport");
        public static string Menu_Vat  =>  GetTranslation("menu_vat");
        public static string Menu_PositiveMaterialTurnoversOverview  =>  GetTranslation("menu_positivematerialturnoversoverview");
        public static string Menu_TurnoverCalculation  =>  GetTranslation("menu_turnovercalculation");
        public static string Menu_ControlPrintout  =>  GetTranslation("menu_controlprintout");
        public static string Menu_ProcurementMassPrint  =>  GetTranslation("menu_procurementmassprint");

        public static string Menu_Money => GetTranslation("menu_money");

        // Menu_Accounting {
        public static string Menu_Accounting => GetTranslation("menu_accounting");
        public static string Menu_AutomaticAccounting => GetTranslation("menu_automaticaccounting");
        public static string Menu_AccountingConsole => GetTranslation("menu_accountingconsole");
        public static string Menu_AccountingOverview => GetTranslation("menu_accountingoverview");
        public static string Menu_Closing => GetTranslation("menu_closing");
        public static string Menu_Accruals => GetTranslation("menu_accruals");
        public static string Menu_LoandsAndLeasings => GetTranslation("menu_loandsandleasings");
        public static string Menu_AccountingStatement => GetTranslation("menu_accountingstatement");
        public static string Menu_OutstandingItems => GetTranslation("menu_outstandingitems");
        public static string Menu_DebtStructures => GetTranslation("menu_debtstructures");
        public static string Menu_AccountCard => GetTranslation("menu_accountcard");
        public static string Menu_Balances => GetTranslation("menu_balances");

        /// <summary>
        /// These three properties sit inside the accounting marker comments, but those comments
        /// group nothing for the compiler. Moving a property out of the block has no effect on how
        /// it is read.
        /// </summary>
        public static string Menu_AccountingReports  =>  GetTranslation("menu_accountingreports");
        public static string Menu_ConsolidatedBalance  =>  GetTranslation("menu_consolidatedbalance");
        public static string Menu_FixedAssets  =>  GetTranslation("menu_fixedassets");
        // Menu_Accounting }

        // Menu_Banks, Menu_Payment {
        public static string Menu_PayTransactions => GetTranslation("menu_paytransactions");
        public static string Menu_PayOrders => GetTranslation("menu_payorders");
        public static string Menu_ImportBankStatements => GetTranslation("menu_importbankstatements");
        public static string Menu_AccountingRecovery => GetTranslation("menu_accountingrecovery");
        public static string Menu_Reminders => GetTranslation("menu_reminders");
        public static string Menu_Interests => GetTranslation("menu_interests");
        // Menu_Banks, Menu_Payment }

        public static string MenuCashTransactions => GetTranslation("menucashtransactions");

        /// <summary>
        /// Unlike its neighbours, MenuCashTransactions just above has no underscore in either its
        /// name or its key 'menucashtransactions'. Any code that builds menu keys by putting
        /// 'menu_' before a word would not reach it.
        /// </summary>
        public static string Menu_Planning => GetTranslation("menu_planning");
        public static string Menu_YearClosing => GetTranslation("menu_yearclosing");

        public static string Menu_Archive  =>  GetTranslation("menu_archive");       

        // Menu_HumanResources
        public static string Menu_HumanResources => GetTranslation("menu_humanresources");
        /// <summary>
        /// The HR menu labels follow the same rule. Menu_HRReports and Menu_HRAnalysis read
        /// 'menu_hrreports' and 'menu_hranalysis', with the capitals lowered and the underscore
        /// kept.
        /// </summary>
        public static string Menu_PersonalMap => GetTranslation("menu_personalmap");
        public static string Menu_TravelOrders => GetTranslation("menu_travelorders");
        public static string Menu_TimeRecord => GetTranslation("menu_timerecord");
        public static string Menu_Education => GetTranslation("menu_education");
        public static string Menu_HumanResourcesCalendar => GetTranslation("menu_humanresourcescalendar");
        public static string Menu_Salaries => GetTranslation("menu_salaries");
        public static string Menu_OccupationalSafetyAndHealth => GetTranslation("menu_occupationalsafetyandhealth");
        public static string Menu_Forms => GetTranslation("menu_forms");
        public static string Menu_Recruitment => GetTranslation("menu_recruitment");
        public static string Menu_HRReports => GetTranslation("menu_hrreports");
        public static string Menu_HRAnalysis => GetTranslation("menu_hranalysis");

        public static string Menu_DocumentsTasks  =>  GetTranslation("menu_documentstasks");

        public static string Menu_Documents => GetTranslation("menu_documents");
        public static string Menu_Tasks => GetTranslation("menu_tasks");

        public static string Menu_Analytics  =>  GetTranslation("menu_analytics");
        public static string Menu_AnalyticsPlanning  =>  GetTranslation("menu_analyticsplanning");
        public static string Menu_AdHocAnalysis  =>  GetTranslation("menu_adhocanalysis");
        public static string Menu_UserAnalysis  =>  GetTranslation("menu_useranalysis");
        public static string Menu_OLAPAnalysis  =>  GetTranslation("menu_olapanalysis");
        public static string Menu_OLAPReports  =>  GetTranslation("menu_olapreports");
        public static string Menu_Reports  =>  GetTranslation("menu_reports");
        public static string Menu_Dashboard  =>  GetTranslation("menu_dashboard");

        /// <summary>
        /// The code-list labels from here through Menu_UsersGroups are single independent keys.
        /// None of them is built from a shared prefix at run time; each key is written out in full.
        /// </summary>
        public static string Menu_CodeLists => GetTranslation("menu_codelists");
        public static string Menu_Subjects => GetTranslation("menu_subjects");
        public static string Menu_Idents => GetTranslation("menu_idents");
        public static string Menu_Products => GetTranslation("menu_products");
        public static string Menu_Classifications => GetTranslation("menu_classifications");
        public static string Menu_AccountingTypes => GetTranslation("menu_accountingtypes");
        public static string Menu_UnitsOfMeasure => GetTranslation("menu_unitsofmeasure");
        public static string Menu_TaxRates => GetTranslation("menu_taxrates");

        public static string Menu_PaymentTypes => GetTranslation("menu_paymenttypes");

        public static string Menu_DocumentTexts => GetTranslation("menu_documenttexts");
        public static string Menu_PostCodes => GetTranslation("menu_postcodes");
        public static string Menu_DeliveryTypes => GetTranslation("menu_deliverytypes");
        public static string Menu_Personnel => GetTranslation("menu_personnel");
        public static string Menu_JobPositions => GetTranslation("menu_jobpositions");
        public static string Menu_DailyAllowancesAndMileages => GetTranslation("menu_dailyallowancesandmileages");
        public static string Menu_Vehicles => GetTranslation("menu_vehicles");
        public static string Menu_FixedAssetsIdents => GetTranslation("menu_fixedassetsidents");
        public static string Menu_Documentation => GetTranslation("menu_documentation");
        public static string Menu_CasesTemplates => GetTranslation("menu_casestemplates");
        public static string Menu_Settings => GetTranslation("menu_settings");
        public static string Menu_Company => GetTranslation("menu_company");
        public static string Menu_CompanyUnits => GetTranslation("menu_companyunits");
        public static string Menu_DocumentType => GetTranslation("menu_documenttype");
        public static string Menu_TimeRecords => GetTranslation("menu_timerecords");
        public static string Menu_UsersGroups => GetTranslation("menu_usersgroups");
        public static string Menu_PantheonInfo => GetTranslation("menu_pantheoninfo");

        /// <summary>
        /// MfaEmail and NoMfaContactData sit apart from the MFA properties near the top. Position
        /// in this class has no effect, so they are found only by name.
        /// </summary>
        public static string MfaEmail =>GetTranslation("mfaemail");
        public static string NoMfaContactData =>GetTranslation("nomfacontactdata");

        public static string SalaryCalculationParameters => GetTranslation("salarycalculationparameters");

        public static string LeaderApprover => GetTranslation("leaderapprover");
        public static string InvalidDateFormatInput => GetTranslation("invaliddateformatinput");
        public static string InvalidDatetimeFormatInput => GetTranslation("invaliddatetimeformatinput");

        /// <summary>
        /// Each delete-confirmation question reads its own key per kind of record: residence,
        /// contact, family member, work book and salary parameter. The wording can differ per
        /// record without any parameter.
        /// </summary>
        public static string DeleteResidenceQuestion => GetTranslation("deleteresidencequestion");
        public static string DeleteContactQuestion => GetTranslation("deletecontactquestion");
        public static string DeleteFamilyMemberQuestion => GetTranslation("deletefamilymemberquestion");
       
        public static string DeleteWorkBookQuestion => GetTranslation("deleteworkbookquestion");
        public static string DeleteSalaryParameterQuestion => GetTranslation("deletesalaryparameterquestion");

        public static string HideAll => GetTranslation("hideall");

        public static string EmployeeRegistrationNumber => GetTranslation("employeeregistrationnumber");
        public static string BirthSurnameShort => GetTranslation("birthsurnameshort");
        public static string MaritalStatus => GetTranslation("maritalstatus");
        /// <summary>
        /// The six MaritalStatus_ properties, Unknown included, are separate keys. Nothing in this
        /// class maps a status value to one of them, so a new status needs its own property and key
        /// here.
        /// </summary>
        public static string MaritalStatus_Single => GetTranslation("maritalstatus_single");
        public static string MaritalStatus_Married => GetTranslation("maritalstatus_married");
        public static string MaritalStatus_Divorced => GetTranslation("maritalstatus_divorced");
        public static string MaritalStatus_Widowed => GetTranslation("maritalstatus_widowed");
        public static string MaritalStatus_Cohabitation => GetTranslation("maritalstatus_cohabitation");
        public static string MaritalStatus_Unknown => GetTranslation("maritalstatus_unknown");
        public static string SingleParent => GetTranslation("singleparent");
        public static string EntranceCause => GetTranslation("entrancecause");
        public static string PlaceOfWorkFormat => GetTranslation("placeofworkformat");
        public static string WorkPlaceSalary => GetTranslation("workplacesalary");
        public static string CalculationParameters => GetTranslation("calculationparameters");
        public static string SearchShort => GetTranslation("searchshort");
        public static string Filter => GetTranslation("filter");
        public static string AllWorkObligations => GetTranslation("allworkobligations");
        public static string AllEmployees => GetTranslation("allemployees");
        public static string AllDepartments => GetTranslation("alldepartments");
        public static string AllEmploymentStatuses => GetTranslation("allemploymentstatuses");
        public static string AllStatuses => GetTranslation("allstatuses");
        public static string Leave => GetTranslation("leave");
        /// <summary>
        /// Depreciated. Use PlannedTime
        /// </summary>
        public static string Dopust => GetTranslation("dopust");
        /// <summary>
        /// PlannedTime reads 'plannedtime', a key separate from 'dopust' just above. The two
        /// properties can return different text, so moving a caller from Dopust to PlannedTime may
        /// change the wording it shows.
        /// </summary>
        public static string PlannedTime => GetTranslation("plannedtime");
       
        public static string WorkerCodeRequired => GetTranslation("workercoderequired");

        /// <summary>
        /// FormatDateTime and FormatDate return whatever text GetTranslation gives for their keys.
        /// Nothing here parses or checks that text, so a caller that formats dates with it uses it
        /// exactly as returned.
        /// </summary>
        public static string FormatDateTime => GetTranslation("formatdatetime");
        public static string FormatDate => GetTranslation("formatdate");

        public static string Viber => GetTranslation("viber");
        public static string SMSNotification => GetTranslation("smsnotification");

        public static string DeletedDocuments => GetTranslation("deleteddocuments");

        public static string ConfirmDelete => GetTranslation("confirmdelete");

        public static string SendToBizBox => GetTranslation("sendtobizbox");
        public static string TimeCreated => GetTranslation("timecreated");

        public static string Workflow => GetTranslation("workflow");
        public static string Completed => GetTranslation("completed");
       
        public static string IrisDialogTitle => GetTranslation("irisdialogtitle");
        public static string InvalidEmailFormat => GetTranslation("invalidemailformat");
        public static string ParametersSalaryEdit => GetTranslation("parameterssalaryedit");
       
        public static string ShiftType => GetTranslation("shifttype");
        public static string OccupSKP => GetTranslation("occupskp");
        public static string ProfEduc => GetTranslation("profeduc");
        /// <summary>
        /// The four theme properties give only the theme labels. Nothing in this class applies,
        /// stores or switches a theme.
        /// </summary>
        public static string ThemeYellow => GetTranslation("themeyellow");
        public static string ThemeGreen => GetTranslation("themegreen");
        public static string ThemeBlue => GetTranslation("themeblue");
        public static string ThemeDark => GetTranslation("themedark");
        public static string MyProfile => GetTranslation("myprofile");
        public static string ColorTheme => GetTranslation("colortheme");

        public static string MissingPermission => GetTranslation("missingpermission");

        //#region GPS 

        public static string Activity => GetTranslation("activity");
        /// <summary>
        /// The commented-out region markers around the GPS group create no editor region. They only
        /// show where the location texts begin and end.
        /// </summary>
        public static string LocationCode => GetTranslation("locationcode");
        public static string LocationName => GetTranslation("locationname");
        public static string LocationMap => GetTranslation("locationmap");
        public static string LocationDetails => GetTranslation("locationdetails");
        public static string LocationPolygonPoints => GetTranslation("locationpolygonpoints");
        public static string EmployeeLocation => GetTranslation("employeelocation");
        public static string DeleteLocationConfirmation => GetTranslation("deletelocationconfirmation");
        public static string ResetMap => GetTranslation("resetmap");
        /// <summary>
        /// loadingLocationData starts with a lower-case letter, unlike its neighbours. C# is
        /// case-sensitive, so callers must use this exact spelling, while the key follows the usual
        /// lower-case rule.
        /// </summary>
        public static string loadingLocationData => GetTranslation("loadinglocationdata");

        /// <summary>
        /// The four delete-result texts give separate keys for success, not found, in use and
        /// error, so each outcome can be shown with its own message.
        /// </summary>
        public static string LocationDeleteSuccess => GetTranslation("locationdeletesuccess");
        public static string LocationDeleteNotFound => GetTranslation("locationdeletenotfound");
        public static string LocationDeleteInUse => GetTranslation("locationdeleteinuse");
        public static string LocationDeleteError => GetTranslation("locationdeleteerror");

        //#endregion

        public static string DateAndNotes => GetTranslation("dateandnotes");
        public static string CodeAlreadyExists => GetTranslation("codealreadyexists");
        public static string EditWorkingHours => GetTranslation("editworkinghours");
        /// <summary>
        /// The Short suffix is part of both name and key. 'covertheexistingperiodshort' is its own
        /// entry and is not cut from a longer text.
        /// </summary>
        public static string CoverTheExistingPeriodShort => GetTranslation("covertheexistingperiodshort");
        public static string ConsiderDateOfJobEndShort => GetTranslation("considerdateofjobendshort");
        public static string BasicInformation => GetTranslation("basicinformation");
        public static string TimeInformation => GetTranslation("timeinformation");
        public static string EditTimeRecords => GetTranslation("edittimerecords");
        public static string PeriodFromTo => GetTranslation("periodfromto");
        public static string ValueFromTo => GetTranslation("valuefromto");


        //#region GPS Bulk
        public static string DeleteLocationsBulkConfirmation => GetTranslation("deletelocationsbulkconfirmation");
        /// <summary>
        /// The bulk-delete texts are separate keys from the single-location ones above, for example
        /// LocationsBulkDeleteError versus LocationDeleteError. Changing one wording leaves the
        /// other as it is.
        /// </summary>
        public static string LocationsBulkDeleteError => GetTranslation("locationsbulkdeleteerror");
        public static string BulkDeleteLocationResults => GetTranslation("bulkdeletelocationresults");
        public static string DeletingLocations => GetTranslation("deletinglocations");
        public static string NoDataFound => GetTranslation("nodatafound");
        public static string LocationsList => GetTranslation("locationslist");
        //#endregion

        //#region Change password 
        public static string ConfirmNewPassword => GetTranslation("confirmnewpassword");

        /// <summary>
        /// These texts only describe password rules and strength levels. This class does no length,
        /// character-class or strength check, and AtLeastCharacters passes no count to
        /// GetTranslation.
        /// </summary>
        public static string PasswordConfirmMismatch => GetTranslation("passwordconfirmmismatch");
        public static string AtLeastCharacters => GetTranslation("atleastcharacters");
        public static string LowerAndUpperCaseCharacters => GetTranslation("loweranduppercasecharacters");
        public static string SpecialCharacters => GetTranslation("specialcharacters");
        public static string PasswordWeak => GetTranslation("passwordweak");
        public static string PasswordMedium => GetTranslation("passwordmedium");
        public static string PasswordStrong => GetTranslation("passwordstrong");
        //#endregion

        public static string InternalServerError => GetTranslation("internalservererror");
    }
}
}
