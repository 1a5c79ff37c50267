/*
 * Exposes a batch of localized UI texts as static read-only string properties of the nested Loc
 * class. Each property passes one fixed key literal to GetTranslation and returns its result
 * unchanged. GetTranslation is declared elsewhere and is reached through the enclosing Localizer
 * scope. No state is kept and no call order is required. Every property's key is its own name in
 * lowercase letters, digits kept, so a caller reads a text simply by naming the property.
 */
namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    #region Using


    #endregion

    /// <summary>
    /// Provides shortened localized resources.
    /// </summary>
    public static partial class Loc
    {
		/// <summary>
		/// Expression-bodied, so nothing is cached here: every read of the property calls
		/// GetTranslation again and returns whatever it yields at that moment. The lookup uses only
		/// the string literal, so renaming the property leaves the fetched entry unchanged, while
		/// editing the literal switches to another entry.
		/// </summary>
		public static string MailText06 => GetTranslation("mailtext06");

		/// <summary>
		/// The numbered mail texts keep the two-digit suffix in the key. For example, MailText07
		/// asks for "mailtext07" and not "mailtext7", so a new entry in this series needs the same
		/// zero-padded form in its literal.
		/// </summary>
		public static string MailText07 => GetTranslation("mailtext07");

		public static string MailText08 => GetTranslation("mailtext08");

		public static string MailText09 => GetTranslation("mailtext09");

		/// <summary>
		/// MailText10 closes the numbered run that starts at MailText06 in this class. Any gap or
		/// reordering in the series comes only from these literals, because nothing here derives
		/// keys from a counter.
		/// </summary>
		public static string MailText10 => GetTranslation("mailtext10");

		public static string WhichRouteInKmField => GetTranslation("whichrouteinkmfield");

		/// <summary>
		/// OneWay and ReturnWay are two separate keys, each resolved on its own. A change to one
		/// entry's text never carries over to the other.
		/// </summary>
		public static string OneWay => GetTranslation("oneway");

		public static string ReturnWay => GetTranslation("returnway");

		public static string InvoicePrint => GetTranslation("invoiceprint");

		/// <summary>
		/// The three fiscal-printer texts follow one naming pattern but use independent keys. The
		/// measurement-unit key keeps the spelling "mesurement" exactly as written, and a corrected
		/// spelling would look up a different entry.
		/// </summary>
		public static string FiscalPrinterPaymentMethodNotValid => GetTranslation("fiscalprinterpaymentmethodnotvalid");

		public static string FiscalPrinterTaxNotValid => GetTranslation("fiscalprintertaxnotvalid");

		public static string FiscalPrinterMesurementUnitNotValid => GetTranslation("fiscalprintermesurementunitnotvalid");

		/// <summary>
		/// TaShiftType1 through TaShiftType5 are five fixed keys ending in the digits 1 to 5. A
		/// sixth shift type would need its own property and key, because nothing here builds the
		/// key from a number.
		/// </summary>
		public static string TaShiftType1 => GetTranslation("tashifttype1");

		public static string TaShiftType2 => GetTranslation("tashifttype2");

		public static string TaShiftType3 => GetTranslation("tashifttype3");

		public static string TaShiftType4 => GetTranslation("tashifttype4");

		public static string TaShiftType5 => GetTranslation("tashifttype5");

		public static string WorkHourSettings => GetTranslation("workhoursettings");

		public static string AddShift => GetTranslation("addshift");

		public static string TaEtBefore => GetTranslation("taetbefore");

		public static string TaEtAfter => GetTranslation("taetafter");

		/// <summary>
		/// SKIS is returned as the text stored under the key "skis". The all-capital property name
		/// is lowercased in the key, like every other property in this class.
		/// </summary>
		public static string SKIS => GetTranslation("skis");

		public static string ActivityCode => GetTranslation("activitycode");

		public static string IbanPrefix => GetTranslation("ibanprefix");

		public static string SwiftBicCode => GetTranslation("swiftbiccode");

		public static string Fax => GetTranslation("fax");

		public static string BusinessType => GetTranslation("businesstype");

		public static string OrderBuyerCode => GetTranslation("orderbuyercode");

		public static string OrderSupplierCode => GetTranslation("ordersuppliercode");

		/// <summary>
		/// The three region texts here (FederationBiH, SerbianRepublic, BrckoDistrictBiH) each map
		/// to their own lowercased key. Mixed-case name parts such as "BiH" become "bih" in the
		/// literal.
		/// </summary>
		public static string FederationBiH => GetTranslation("federationbih");

		public static string SerbianRepublic => GetTranslation("serbianrepublic");

		public static string BrckoDistrictBiH => GetTranslation("brckodistrictbih");

		public static string DomesticOtherPersons => GetTranslation("domesticotherpersons");

		public static string Import => GetTranslation("import");

		public static string Nonresident => GetTranslation("nonresident");

		public static string NewPostNumber => GetTranslation("newpostnumber");

		public static string PostNumberBasicData => GetTranslation("postnumberbasicdata");

		public static string SubjectImportFileName => GetTranslation("subjectimportfilename");

		public static string TaCurrentDay => GetTranslation("tacurrentday");

		public static string TaDay => GetTranslation("taday");

		public static string SaveBeforeChanges => GetTranslation("savebeforechanges");

		public static string TaBegin => GetTranslation("tabegin");

		public static string TaEnd => GetTranslation("taend");

		/// <summary>
		/// DateTime24Format hands back the looked-up string as is. Nothing in this class parses or
		/// checks it, so whatever uses it as a format depends entirely on the stored entry.
		/// </summary>
		public static string DateTime24Format => GetTranslation("datetime24format");

		public static string UploadImageMessage => GetTranslation("uploadimagemessage");

		public static string WrongImageFormat => GetTranslation("wrongimageformat");

		/// <summary>
		/// The two href texts, like the help and support URL properties further down, are plain
		/// strings from the same lookup. Nothing here checks their form.
		/// </summary>
		public static string MailHref1 => GetTranslation("mailhref1");

		public static string MailHref2 => GetTranslation("mailhref2");

		/// <summary>
		/// The drawer and report texts come in pairs: an action label (OpenDrawer, XReport,
		/// PReport, ZReport) and a matching success message under a separate key. Changing a label
		/// does not change its success message.
		/// </summary>
		public static string OpenDrawer => GetTranslation("opendrawer");

		public static string DrawerOpening => GetTranslation("draweropening");

		public static string XReport => GetTranslation("xreport");

		public static string PReport => GetTranslation("preport");

		public static string ZReport => GetTranslation("zreport");

		public static string DepositInOut => GetTranslation("depositinout");

		public static string DrawerOpeningSuccessful => GetTranslation("draweropeningsuccessful");

		public static string DepositSuccessful => GetTranslation("depositsuccessful");

		public static string XReportSuccessful => GetTranslation("xreportsuccessful");

		public static string PReportSuccessful => GetTranslation("preportsuccessful");

		public static string ZReportSuccessful => GetTranslation("zreportsuccessful");

		/// <summary>
		/// The three employee-deletion messages are distinct entries, looked up independently each
		/// time they are read.
		/// </summary>
		public static string EmployeeCannotBeDeletedMessage => GetTranslation("employeecannotbedeletedmessage");

		public static string EmployeeIsAssignedMessage => GetTranslation("employeeisassignedmessage");

		public static string EmployeeIsDeleted => GetTranslation("employeeisdeleted");

		/// <summary>
		/// The five password-reset texts share the "resetpass" prefix in their keys. The prefix
		/// exists only in the literals and is never combined at run time.
		/// </summary>
		public static string ResetPassSentOnEmail => GetTranslation("resetpasssentonemail");

		public static string ResetPassSentInfo => GetTranslation("resetpasssentinfo");

		public static string ResetPassSentQuestion => GetTranslation("resetpasssentquestion");

		public static string ResetPassSentLinkText => GetTranslation("resetpasssentlinktext");

		public static string ResetPassOnLogin => GetTranslation("resetpassonlogin");

		/// <summary>
		/// UploadExcelMessage and WrongFormat sit beside WrongImageFormat above, and each uses its
		/// own key. Editing one of them leaves the others untouched.
		/// </summary>
		public static string UploadExcelMessage => GetTranslation("uploadexcelmessage");

		public static string WrongFormat => GetTranslation("wrongformat");

		public static string ImportAgain => GetTranslation("importagain");

		public static string PaperAndElectronic => GetTranslation("paperandelectronic");

		public static string Paper => GetTranslation("paper");

		public static string EmailEStyleSimpleInvoice => GetTranslation("emailestylesimpleinvoice");

		public static string ShowOnlyErrors => GetTranslation("showonlyerrors");

		/// <summary>
		/// The insert, update and error counter labels for subject import are three independent
		/// lookups. The product import labels further down follow the same pattern with their own
		/// keys.
		/// </summary>
		public static string NumberOfSubjectToBeInserted => GetTranslation("numberofsubjecttobeinserted");

		public static string NumberOfSubjectToBeUpdated => GetTranslation("numberofsubjecttobeupdated");

		public static string NumberOfErrorsInColumns => GetTranslation("numberoferrorsincolumns");

		public static string UploadAgain => GetTranslation("uploadagain");

		public static string InventoryExcessNumber => GetTranslation("inventoryexcessnumber");

		public static string InventoryMissingNumber => GetTranslation("inventorymissingnumber");

		public static string TaTimeInputNotCorrect => GetTranslation("tatimeinputnotcorrect");

		public static string TaTimeOverlap => GetTranslation("tatimeoverlap");

		public static string StockDate => GetTranslation("stockdate");

		public static string TimeRecord => GetTranslation("timerecord");

		public static string SetWhTitle => GetTranslation("setwhtitle");

		public static string SetWhDescription => GetTranslation("setwhdescription");

		public static string SetWhTabName => GetTranslation("setwhtabname");

		public static string TypeOfRequest => GetTranslation("typeofrequest");

		/// <summary>
		/// ImportEU maps to "importeu", which differs from the key of the earlier Import property.
		/// The two texts are stored and changed separately.
		/// </summary>
		public static string ImportEU => GetTranslation("importeu");

		public static string SetCalEntryTypeTitle => GetTranslation("setcalentrytypetitle");

		public static string SetCalEntryTypeDescription => GetTranslation("setcalentrytypedescription");

		public static string SalaryTypeShort => GetTranslation("salarytypeshort");

		public static string Operation => GetTranslation("operation");

		public static string Icon => GetTranslation("icon");

		public static string MainColor => GetTranslation("maincolor");

		public static string BackColor => GetTranslation("backcolor");

		/// <summary>
		/// OpNothing, OpAdd and OpSub are three labels, each resolved from its own key. Nothing
		/// here ties them to numeric values or to an ordering.
		/// </summary>
		public static string OpNothing => GetTranslation("opnothing");

		public static string OpAdd => GetTranslation("opadd");

		public static string OpSub => GetTranslation("opsub");

		public static string CreateDocumentFull => GetTranslation("createdocumentfull");

		/// <summary>
		/// Transferred, PartiallyTransferred and NotTransferred are three status texts with
		/// independent keys. Code choosing between them picks the property, not a computed key.
		/// </summary>
		public static string Transferred => GetTranslation("transferred");

		public static string PartiallyTransferred => GetTranslation("partiallytransferred");

		public static string NotTransferred => GetTranslation("nottransferred");

		public static string Connected => GetTranslation("connected");

		/// <summary>
		/// The two Excel percent labels keep the "excel" suffix in their keys, so they are separate
		/// from any similarly named texts without that suffix.
		/// </summary>
		public static string VATPercentExcel => GetTranslation("vatpercentexcel");

		public static string RebatePercentExcel => GetTranslation("rebatepercentexcel");

		public static string DeleteEntryTypeQuestion => GetTranslation("deleteentrytypequestion");

		public static string DeleteEntryTypeNotPossible => GetTranslation("deleteentrytypenotpossible");

		public static string WorkObligation => GetTranslation("workobligation");

		public static string AddRequest => GetTranslation("addrequest");

		public static string SearchEngine => GetTranslation("searchengine");

		public static string NumberOfProductsToBeInserted => GetTranslation("numberofproductstobeinserted");

		public static string NumberOfProductsToBeUpdated => GetTranslation("numberofproductstobeupdated");

		public static string ProductImportFileName => GetTranslation("productimportfilename");

		public static string WholesalePriceIdent => GetTranslation("wholesalepriceident");

		public static string IdForDDVReceive => GetTranslation("idforddvreceive");

		public static string MyEvidence => GetTranslation("myevidence");

		public static string FixDateDue => GetTranslation("fixdatedue");

		public static string ViewInstructions => GetTranslation("viewinstructions");

		public static string FixDateDueDescription => GetTranslation("fixdateduedescription");

		public static string ContinueDescription => GetTranslation("continuedescription");

		public static string ViewInstructionsDescription => GetTranslation("viewinstructionsdescription");

		/// <summary>
		/// ViewCreateDocFromOrderInstructionsUrl returns the looked-up string as a URL text. Its
		/// value depends only on the stored entry for "viewcreatedocfromorderinstructionsurl".
		/// </summary>
		public static string ViewCreateDocFromOrderInstructionsUrl => GetTranslation("viewcreatedocfromorderinstructionsurl");

		public static string CreateDocumentFromOrderDateError => GetTranslation("createdocumentfromorderdateerror");

		public static string SubjectIsUsedAsBuyer => GetTranslation("subjectisusedasbuyer");

		public static string SubjectIsUsedAsSupplier => GetTranslation("subjectisusedassupplier");

		public static string ContactType => GetTranslation("contacttype");

		public static string ContactData => GetTranslation("contactdata");

		/// <summary>
		/// The database upgrade texts here are independent lookups. Reading them has no side effect
		/// beyond the GetTranslation call.
		/// </summary>
		public static string DatabaseBuildOld => GetTranslation("databasebuildold");

		public static string DatabaseUpgradeRequired => GetTranslation("databaseupgraderequired");

		public static string ForMoreInformationContact => GetTranslation("formoreinformationcontact");

		public static string LastBuild => GetTranslation("lastbuild");

		public static string LoginWithoutUpgrade => GetTranslation("loginwithoutupgrade");

		public static string ContactsData => GetTranslation("contactsdata");

		public static string PaymentTypeBasicData => GetTranslation("paymenttypebasicdata");

		public static string HRPersonalMap => GetTranslation("hrpersonalmap");

		public static string ActualWorkingHours => GetTranslation("actualworkinghours");

		public static string Duration => GetTranslation("duration");

		public static string MissingFiscalService => GetTranslation("missingfiscalservice");

		/// <summary>
		/// ForFiscalPrintingInstallFiskalService spells "Fiskal" with a k in both the name and the
		/// key. The literal has to keep that spelling to reach the same entry.
		/// </summary>
		public static string ForFiscalPrintingInstallFiskalService => GetTranslation("forfiscalprintinginstallfiskalservice");

		public static string Install => GetTranslation("install");

		public static string Abandon => GetTranslation("abandon");

		public static string AssociatedCashExpenditureOrTransfer => GetTranslation("associatedcashexpenditureortransfer");

		public static string AbandonActionAndContinue => GetTranslation("abandonactionandcontinue");

		/// <summary>
		/// ContinueAndChangeOrDeleteDocument here and ContinueChangeOrDeleteDocument further down
		/// have nearly equal names but different keys. Editing one text does not affect the other.
		/// </summary>
		public static string ContinueAndChangeOrDeleteDocument => GetTranslation("continueandchangeordeletedocument");

		public static string DeleteWholeDocumentIsNotLastOne => GetTranslation("deletewholedocumentisnotlastone");

		public static string DocumentIsConnectedToCredit => GetTranslation("documentisconnectedtocredit");

		public static string InternalDocumentHasSummaryDocument => GetTranslation("internaldocumenthassummarydocument");

		public static string AbandonChangeOrDeleteInternalDocument => GetTranslation("abandonchangeordeleteinternaldocument");

		public static string CancelDeleteInternalDocument => GetTranslation("canceldeleteinternaldocument");

		public static string CloseAll => GetTranslation("closeall");

		public static string OpenAll => GetTranslation("openall");

		public static string PantheonWeb => GetTranslation("pantheonweb");

		/// <summary>
		/// The counterpart of the similarly named property above. It reads
		/// "continuechangeordeletedocument", which is a different entry from
		/// "continueandchangeordeletedocument".
		/// </summary>
		public static string ContinueChangeOrDeleteDocument => GetTranslation("continuechangeordeletedocument");

		public static string SetCalEntryVacationTitle => GetTranslation("setcalentryvacationtitle");

		public static string SetCalEntryVacationDescription => GetTranslation("setcalentryvacationdescription");

		public static string NewReceivedBills => GetTranslation("newreceivedbills");

		public static string NewTravelOrder => GetTranslation("newtravelorder");

		public static string WarehouseReceiving => GetTranslation("warehousereceiving");

		public static string WarehouseReceivingFull => GetTranslation("warehousereceivingfull");

		public static string WarehouseIssuing => GetTranslation("warehouseissuing");

		public static string ReceivingDepartment => GetTranslation("receivingdepartment");

		public static string WarehouseValue => GetTranslation("warehousevalue");

		public static string TotalWarehouseValue => GetTranslation("totalwarehousevalue");

		public static string NewTransfer => GetTranslation("newtransfer");

		public static string TransferList => GetTranslation("transferlist");

		public static string Leader => GetTranslation("leader");

		public static string ObligationType => GetTranslation("obligationtype");

		public static string AbsenceType => GetTranslation("absencetype");

		public static string RequestType => GetTranslation("requesttype");

		/// <summary>
		/// WorkObligations and Absences are plural forms with their own keys, separate from the
		/// singular WorkObligation and Absence.
		/// </summary>
		public static string WorkObligations => GetTranslation("workobligations");

		public static string Absences => GetTranslation("absences");

		public static string Send => GetTranslation("send");

		public static string SetIsWorkFromHome => GetTranslation("setisworkfromhome");

		public static string NewRecord => GetTranslation("newrecord");

		public static string AddNewRecord => GetTranslation("addnewrecord");

		public static string ButtonDisplaySettings => GetTranslation("buttondisplaysettings");

		public static string DeleteEntryTypeAbsenceQuestion => GetTranslation("deleteentrytypeabsencequestion");

		public static string WorkFromHome => GetTranslation("workfromhome");

		public static string SetCalEntryEmployeesTitle => GetTranslation("setcalentryemployeestitle");

		public static string SetCalEntryEmployeesDescription => GetTranslation("setcalentryemployeesdescription");

		public static string Warnings => GetTranslation("warnings");

		public static string Respected => GetTranslation("respected");

		public static string ShowHide => GetTranslation("showhide");

		public static string DeleteEntryTypeEmployeesQuestion => GetTranslation("deleteentrytypeemployeesquestion");

		public static string SetWhEmployees => GetTranslation("setwhemployees");

		public static string AllowedLeave => GetTranslation("allowedleave");

		public static string UsedLeave => GetTranslation("usedleave");

		public static string RemainingLeave => GetTranslation("remainingleave");

		/// <summary>
		/// The "Ur" totals (TotalPlannedUr, ActualUr, ConsideredUr) are distinct from the Planned,
		/// Actual and Considered labels and their "Hour" variants further down. Each form is a
		/// separate key.
		/// </summary>
		public static string TotalPlannedUr => GetTranslation("totalplannedur");

		public static string ActualUr => GetTranslation("actualur");

		public static string ConsideredUr => GetTranslation("consideredur");

		public static string DeleteWasNotSuccessful => GetTranslation("deletewasnotsuccessful");

		public static string ConfirmDeleteMessage => GetTranslation("confirmdeletemessage");

		public static string SelectTaskType => GetTranslation("selecttasktype");

		public static string SelectObligationType => GetTranslation("selectobligationtype");

		public static string SelectAbsenceType => GetTranslation("selectabsencetype");

		public static string DeleteWorkObligation => GetTranslation("deleteworkobligation");

		public static string CurrentStatus => GetTranslation("currentstatus");

		public static string TodayActivity => GetTranslation("todayactivity");

		public static string ForThePeriod => GetTranslation("fortheperiod");

		public static string Attendance => GetTranslation("attendance");

		public static string AtHome => GetTranslation("athome");

		public static string CreateNewRecordsError => GetTranslation("createnewrecordserror");

		public static string RecordAdded => GetTranslation("recordadded");

		public static string ChangePaymentType => GetTranslation("changepaymenttype");

		public static string ChangePaymentTypeOnDocument => GetTranslation("changepaymenttypeondocument");

		/// <summary>
		/// The cash-document warning texts form a group of independent lookups. A dialog built from
		/// them gets each string fresh on every read.
		/// </summary>
		public static string CreateCashDocumentAnyway => GetTranslation("createcashdocumentanyway");

		public static string DontWarnMeAnymore => GetTranslation("dontwarnmeanymore");

		public static string DontWantProgramWarning => GetTranslation("dontwantprogramwarning");

		public static string DocumentPaymentTypeNotCashOnCreateCashDocument => GetTranslation("documentpaymenttypenotcashoncreatecashdocument");

		public static string CreateCashRegReceiptOrExpenditure => GetTranslation("createcashregreceiptorexpenditure");

		public static string SelectCurrency => GetTranslation("selectcurrency");

		public static string LeftToPay => GetTranslation("lefttopay");

		public static string Pay => GetTranslation("pay");

		public static string Return => GetTranslation("return");

		public static string PaymentTypeIsNotCashHelpUrl => GetTranslation("paymenttypeisnotcashhelpurl");

		public static string AdditionalFunctionalities => GetTranslation("additionalfunctionalities");

		public static string CreationOfCashReceiptsHelpUrl => GetTranslation("creationofcashreceiptshelpurl");

		public static string CashDocumentShort => GetTranslation("cashdocumentshort");

		public static string Payment => GetTranslation("payment");

		public static string InvoicePayment => GetTranslation("invoicepayment");

		public static string PaymentOfTheInvoiceViaCashReceipt => GetTranslation("paymentoftheinvoiceviacashreceipt");

		/// <summary>
		/// IRIS maps to the key "iris", and CancelIRIS and the other IRIS-related properties each
		/// use their own lowercased literal.
		/// </summary>
		public static string IRIS => GetTranslation("iris");

		public static string TheContactPersonIsMissingFromEmployee => GetTranslation("thecontactpersonismissingfromemployee");

		public static string AnAppropriateContactPersonMustBeSelectedOnTheEmployee => GetTranslation("anappropriatecontactpersonmustbeselectedontheemployee");

		public static string SelectContactPerson => GetTranslation("selectcontactperson");

		public static string SelectAppropriateContactPersonOnTheEmployee => GetTranslation("selectappropriatecontactpersonontheemployee");

		public static string CancelIRIS => GetTranslation("canceliris");

		public static string CancelContactPersonSettings => GetTranslation("cancelcontactpersonsettings");

		public static string ViewTimeRecordIrisInstructionsDescription => GetTranslation("viewtimerecordirisinstructionsdescription");

		public static string EmploymentStatus => GetTranslation("employmentstatus");

		public static string EditContactInfo => GetTranslation("editcontactinfo");

		public static string EditPhoto => GetTranslation("editphoto");

		public static string UploadPhoto => GetTranslation("uploadphoto");

		/// <summary>
		/// IRIS1000000796NumberOfLicencesExceeded keeps the digit run unchanged inside its key. Any
		/// change to those digits in the literal points to a different entry.
		/// </summary>
		public static string IRIS1000000796NumberOfLicencesExceeded => GetTranslation("iris1000000796numberoflicencesexceeded");

		public static string LoginDeniedExceededNumberOfLicences => GetTranslation("logindeniedexceedednumberoflicences");

		public static string AbandonLogin => GetTranslation("abandonlogin");

		public static string BuyAdditionalLicences => GetTranslation("buyadditionallicences");

		public static string ContactSaleForAdditionalLicences => GetTranslation("contactsaleforadditionallicences");

		public static string CurrentlyLoggedInUsers => GetTranslation("currentlyloggedinusers");

		/// <summary>
		/// LoginExceededLicencesHelpUrl and ContactSupportUrl, like the other Url properties,
		/// return whatever string is stored. They are not built or changed here.
		/// </summary>
		public static string LoginExceededLicencesHelpUrl => GetTranslation("loginexceededlicenceshelpurl");

		public static string ContactSupportUrl => GetTranslation("contactsupporturl");

		public static string DeleteTransferDocument => GetTranslation("deletetransferdocument");

		public static string CashReceiptOrExpenditureHelpUrl => GetTranslation("cashreceiptorexpenditurehelpurl");

		public static string Temporary => GetTranslation("temporary");

		public static string Permanent => GetTranslation("permanent");

		public static string PrimaryAbbr => GetTranslation("primaryabbr");

		public static string TimeStartGreaterThanTimeEnd => GetTranslation("timestartgreaterthantimeend");

		public static string SetCalendarEntryTypeGroupsTitle => GetTranslation("setcalendarentrytypegroupstitle");

		public static string SetCalendarEntryTypeGroupsDescription => GetTranslation("setcalendarentrytypegroupsdescription");

		public static string SetWhTitleSnacks => GetTranslation("setwhtitlesnacks");

		public static string SetWhTitleBreakOuts => GetTranslation("setwhtitlebreakouts");

		public static string SetWhTimeFrom => GetTranslation("setwhtimefrom");

		public static string SetWhTimeTo => GetTranslation("setwhtimeto");

		/// <summary>
		/// SetWhTime1 and SetWhDovoljeno follow the same rule as every other property: the key is
		/// the exact lowercase form of the name.
		/// </summary>
		public static string SetWhTime1 => GetTranslation("setwhtime1");

		public static string SetWhDovoljeno => GetTranslation("setwhdovoljeno");

		public static string SetWhBreakOutDuration => GetTranslation("setwhbreakoutduration");

		public static string SetWhDailyDuration => GetTranslation("setwhdailyduration");

		public static string WarehouseIsRequired => GetTranslation("warehouseisrequired");

		public static string BankAccountAlreadyInUse => GetTranslation("bankaccountalreadyinuse");

		public static string DeleteInvoiceDocument => GetTranslation("deleteinvoicedocument");

		public static string DeletePriceChangeDocument => GetTranslation("deletepricechangedocument");

		public static string DeleteInventoryDocument => GetTranslation("deleteinventorydocument");

		public static string PrintEquals => GetTranslation("printequals");

		public static string TotalSubjectPdf => GetTranslation("totalsubjectpdf");

		public static string SubjectAlreadyInUse => GetTranslation("subjectalreadyinuse");

		public static string Planned => GetTranslation("planned");

		public static string Actual => GetTranslation("actual");

		public static string Considered => GetTranslation("considered");

		public static string Saldo => GetTranslation("saldo");

		public static string PlannedHour => GetTranslation("plannedhour");

		public static string ActualHour => GetTranslation("actualhour");

		public static string ConsideredHour => GetTranslation("consideredhour");

		public static string LastnameAndFirstname => GetTranslation("lastnameandfirstname");

		public static string Absence => GetTranslation("absence");

		public static string WhSetWorkingTime => GetTranslation("whsetworkingtime");

		public static string WhSetMandatoryAttendance => GetTranslation("whsetmandatoryattendance");

		/// <summary>
		/// SetWhTimeFromT and SetWhTimeToT add a "t" to their keys, so they are separate from
		/// SetWhTimeFrom and SetWhTimeTo above.
		/// </summary>
		public static string SetWhTimeFromT => GetTranslation("setwhtimefromt");

		public static string SetWhTimeToT => GetTranslation("setwhtimetot");

		public static string DayInWeek => GetTranslation("dayinweek");

		/// <summary>
		/// DayAll plus the seven weekday properties are eight fixed keys. Nothing here maps a day
		/// number to a property, so any such mapping lives in the calling code.
		/// </summary>
		public static string DayAll => GetTranslation("dayall");

		public static string DayMonday => GetTranslation("daymonday");

		public static string DayTuesday => GetTranslation("daytuesday");

		public static string DayWednesday => GetTranslation("daywednesday");

		public static string DayThursday => GetTranslation("daythursday");

		public static string DayFriday => GetTranslation("dayfriday");

		public static string DaySaturday => GetTranslation("daysaturday");

		public static string DaySunday => GetTranslation("daysunday");

		public static string CreateCommission => GetTranslation("createcommission");

		public static string CommissionCreation => GetTranslation("commissioncreation");

		public static string CommissionCreateHelpUrl => GetTranslation("commissioncreatehelpurl");

		public static string DocTypeForSale => GetTranslation("doctypeforsale");

		public static string CommissionDocType => GetTranslation("commissiondoctype");

		public static string CommissionItemsPlaceholderText => GetTranslation("commissionitemsplaceholdertext");

		public static string CreationDate => GetTranslation("creationdate");

		/// <summary>
		/// The commission date-required messages are three separate keys that differ by wording:
		/// CommissionDateAndDocTypeRequired, CommissionDateFromToRequired and
		/// CommissionCreateDateRequired. A caller must pick the one that matches its check.
		/// </summary>
		public static string CommissionDateAndDocTypeRequired => GetTranslation("commissiondateanddoctyperequired");

		public static string DateFromAndToRequired => GetTranslation("datefromandtorequired");

		public static string CreateCashRegReceipt => GetTranslation("createcashregreceipt");

		public static string CommissionDateFrom => GetTranslation("commissiondatefrom");

		public static string CommissionDateFromToRequired => GetTranslation("commissiondatefromtorequired");

		public static string CommissionCreateDateRequired => GetTranslation("commissioncreatedaterequired");

		public static string CalendarRequests => GetTranslation("calendarrequests");

		/// <summary>
		/// InCertification, Approved and Rejected are three status labels, each resolved on every
		/// read from its own key.
		/// </summary>
		public static string InCertification => GetTranslation("incertification");

		public static string Approved => GetTranslation("approved");

		/// <summary>
		/// Rejected is the last property in this class. Like the rest, it is read-only and returns
		/// GetTranslation's result for its literal without any change.
		/// </summary>
		public static string Rejected => GetTranslation("rejected");
    }
}
}
