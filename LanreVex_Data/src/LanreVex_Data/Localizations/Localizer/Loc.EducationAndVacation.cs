/*
 * Exposes localized interface text as static read-only properties of the nested Loc class, each of
 * which passes one fixed lowercase key to GetTranslation and returns whatever that call yields.
 * Every property is expression-bodied, so nothing is cached here: each read calls GetTranslation
 * again and reflects its answer at that moment. The properties keep no state of their own, take no
 * arguments and can be read in any order. Apart from the four dashboard entries, each key is the
 * property name with every letter lowercased and digits kept, so WholesalePrice1 reads key
 * "wholesaleprice1".
 */
namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    public static partial class Loc
    {
        /// <summary>
        /// Each read of a property like this runs GetTranslation("datedueexpiredforserialnumber")
        /// anew. A caller that uses the same text several times, for example inside a loop over
        /// grid rows, can hold the returned string in a local to avoid repeating the call.
        /// </summary>
        public static string DateDueExpiredForSerialNumber => GetTranslation("datedueexpiredforserialnumber");
        /// <summary>
        /// Digits stay in the key exactly where they sit in the name.
        /// IdentWithPrice0FiscalizationNotPossible lowercases to
        /// "identwithprice0fiscalizationnotpossible", with the 0 unchanged. The property takes no
        /// price value, so the text is fixed per key.
        /// </summary>
        public static string IdentWithPrice0FiscalizationNotPossible => GetTranslation("identwithprice0fiscalizationnotpossible");
        public static string SettingsBasicInfoDesc => GetTranslation("settingsbasicinfodesc");
        public static string ImportClassifications => GetTranslation("importclassifications");
        /// <summary>
        /// MaterialType and MaterialTypeDesc on the next line read separate keys, "materialtype"
        /// and "materialtypedesc". Editing the text behind one leaves the other untouched, because
        /// nothing here links a label to its description.
        /// </summary>
        public static string MaterialType => GetTranslation("materialtype");
        public static string MaterialTypeDesc => GetTranslation("materialtypedesc");
        public static string ValidityType => GetTranslation("validitytype");
        public static string OtherMaterial => GetTranslation("othermaterial");
        public static string ArchiveMaterial => GetTranslation("archivematerial");
        public static string PermanentDocumentedMaterial => GetTranslation("permanentdocumentedmaterial");
        public static string TheCode => GetTranslation("thecode");
        public static string DataFromDailyPlan => GetTranslation("datafromdailyplan");
        public static string StateOfPieces => GetTranslation("stateofpieces");
        public static string FinishReceiving => GetTranslation("finishreceiving");
        public static string AdditionalSettings => GetTranslation("additionalsettings");
        /// <summary>
        /// The education entries from here on each pass their whole key to GetTranslation. No
        /// shared prefix is added or stripped, so "education", "educationlist" and "educationdata"
        /// are three unrelated lookups.
        /// </summary>
        public static string Education => GetTranslation("education");
        public static string EducationList => GetTranslation("educationlist");
        public static string EducationData => GetTranslation("educationdata");
        public static string EducationType => GetTranslation("educationtype");
        public static string EducationName => GetTranslation("educationname");
        public static string Performer => GetTranslation("performer");
        public static string RegistrationFee => GetTranslation("registrationfee");
        public static string Periodicals => GetTranslation("periodicals");
        public static string NextTest => GetTranslation("nexttest");
        /// <summary>
        /// DeleteEducation and DeleteEducations differ only by a final s, giving keys
        /// "deleteeducation" and "deleteeducations". No count is passed in, so a caller must choose
        /// the singular or the plural property itself.
        /// </summary>
        public static string DeleteEducation => GetTranslation("deleteeducation");
        public static string DeleteEducations => GetTranslation("deleteeducations");
        public static string NewRequest => GetTranslation("newrequest");
        public static string SendTheDocuments => GetTranslation("sendthedocuments");
        public static string PropagationOfParticipation => GetTranslation("propagationofparticipation");
        public static string AddingNewEducation => GetTranslation("addingneweducation");
        /// <summary>
        /// MaxNoRegistered has no parameter. Any limit or count shown next to this text has to be
        /// combined with it by the caller, since the property returns only the text for
        /// "maxnoregistered".
        /// </summary>
        public static string MaxNoRegistered => GetTranslation("maxnoregistered");
        public static string AddPerson => GetTranslation("addperson");
        public static string EnterFullName => GetTranslation("enterfullname");
        /// <summary>
        /// Each entity that can be reported as already in use has its own key: doc text, payment
        /// method, tax, post, delivery type and fixed assets. RecordAlreadyInUse further down is a
        /// separate key again. Choosing which message fits an entity is left to the caller.
        /// </summary>
        public static string DocTextAlreadyInUse => GetTranslation("doctextalreadyinuse");
        public static string PaymentMethodAlreadyInUse => GetTranslation("paymentmethodalreadyinuse");
        public static string TaxAlreadyInUse => GetTranslation("taxalreadyinuse");
        public static string PostAlreadyInUse => GetTranslation("postalreadyinuse");
        public static string DeliveryTypeAlreadyInUse => GetTranslation("deliverytypealreadyinuse");
        public static string FixedAssetsAlreadyInUse => GetTranslation("fixedassetsalreadyinuse");
        public static string CancelSerialNumbers => GetTranslation("cancelserialnumbers");
        /// <summary>
        /// Long names still map letter for letter, so this key is the whole name lowercased with
        /// nothing shortened: "quantitycannotbedifferentthanserialnumbersquantity".
        /// </summary>
        public static string QuantityCannotBeDifferentThanSerialNumbersQuantity => GetTranslation("quantitycannotbedifferentthanserialnumbersquantity");
        public static string OprTest => GetTranslation("oprtest");
        public static string TimeRecordMissing => GetTranslation("timerecordmissing");
        public static string TimeRecordMissingDescription => GetTranslation("timerecordmissingdescription");
        public static string AddTimeRecord => GetTranslation("addtimerecord");
        public static string AddTimeRecordDescription => GetTranslation("addtimerecorddescription");
        public static string ContinueWithoutTimeRecord => GetTranslation("continuewithouttimerecord");
        public static string CancelQuantityIsLargerThanOriginal => GetTranslation("cancelquantityislargerthanoriginal");
        public static string CannotChangeSignReleaseSerialsFirst => GetTranslation("cannotchangesignreleaseserialsfirst");
        /// <summary>
        /// These six properties are declared out of numeric order. Each stands alone, so
        /// declaration order has no effect on keys or results. Each key is the name lowercased, for
        /// example IRIS6655Text reads "iris6655text".
        /// </summary>
        public static string IRIS6655Text => GetTranslation("iris6655text");
        public static string IRIS6652Text => GetTranslation("iris6652text");
        public static string IRIS6651Text => GetTranslation("iris6651text");
        public static string IRIS6653Text => GetTranslation("iris6653text");
        public static string IRIS6656Text => GetTranslation("iris6656text");
        public static string IRIS6654Text => GetTranslation("iris6654text");
        public static string OpenStockCardForIdent => GetTranslation("openstockcardforident");
        public static string ConnectionAlreadyExists => GetTranslation("connectionalreadyexists");
        /// <summary>
        /// RegisteredForEducation, AddParticipation and MultiplyParticipation read three distinct
        /// keys. Lowercasing keeps them apart because their letters differ, not just their case.
        /// </summary>
        public static string RegisteredForEducation => GetTranslation("registeredforeducation");
        public static string AddParticipation => GetTranslation("addparticipation");
        public static string MultiplyParticipation => GetTranslation("multiplyparticipation");
        public static string FirstEducation => GetTranslation("firsteducation");
        public static string RepeatOn => GetTranslation("repeaton");
        public static string OnACertainDay => GetTranslation("onacertainday");
        public static string AddDateOfAttendance => GetTranslation("adddateofattendance");
        public static string VATDateTo => GetTranslation("vatdateto");
        public static string FiscErrorsForLast48Hours => GetTranslation("fiscerrorsforlast48hours");
        public static string LoginAgain => GetTranslation("loginagain");
        public static string SeparateCalculation => GetTranslation("separatecalculation");
        public static string MarkLabelPrice => GetTranslation("marklabelprice");
        public static string MarkupInPercent => GetTranslation("markupinpercent");
        public static string PromotionalDiscount => GetTranslation("promotionaldiscount");
        public static string PromotionalPrice => GetTranslation("promotionalprice");
        /// <summary>
        /// Lowercasing an upper-case run joins it to the word before it. PromotionalPriceMPC
        /// therefore reads "promotionalpricempc", which is distinct from "promotionalprice" for
        /// PromotionalPrice on the line above.
        /// </summary>
        public static string PromotionalPriceMPC => GetTranslation("promotionalpricempc");
        public static string PurchasePriceShort => GetTranslation("purchasepriceshort");
        public static string WholesalePrice1 => GetTranslation("wholesaleprice1");
        public static string WholesalePrice2 => GetTranslation("wholesaleprice2");
        public static string DiscountDurationFrom => GetTranslation("discountdurationfrom");
        public static string SeparSaleCalcAlreadyExistForThisWarehouse => GetTranslation("separsalecalcalreadyexistforthiswarehouse");
        public static string YouAreNotAllowedToDeleteTravelOrder => GetTranslation("youarenotallowedtodeletetravelorder");
        public static string YouAreNotAllowedToCopyTravelOrder => GetTranslation("youarenotallowedtocopytravelorder");
        /// <summary>
        /// OibNotValid only supplies message text for "oibnotvalid". No checking of any value
        /// happens in this property; it has no input to check.
        /// </summary>
        public static string OibNotValid => GetTranslation("oibnotvalid");
        /// <summary>
        /// CalculateVacation, Calculate and, further down, CalculateVacationCriteria read separate
        /// keys. Sharing a word in their names does not make them share text.
        /// </summary>
        public static string CalculateVacation => GetTranslation("calculatevacation");
        public static string Calculate => GetTranslation("calculate");
        public static string CalculationForYear => GetTranslation("calculationforyear");
        public static string CalculationType => GetTranslation("calculationtype");
        public static string CalculationCriteria => GetTranslation("calculationcriteria");
        public static string AutomaticCalculation => GetTranslation("automaticcalculation");
        public static string ManualDataEntry => GetTranslation("manualdataentry");
        public static string Vacation => GetTranslation("vacation");
        public static string CalculatedVacation => GetTranslation("calculatedvacation");
        public static string RemAssignedVacation => GetTranslation("remassignedvacation");
        public static string LastYearRem => GetTranslation("lastyearrem");
        public static string ThisYearRem => GetTranslation("thisyearrem");
        public static string RemainingAssigned => GetTranslation("remainingassigned");
        public static string Calculated => GetTranslation("calculated");
        public static string VacationDetailsView => GetTranslation("vacationdetailsview");
        public static string MinVacation => GetTranslation("minvacation");
        public static string YearsOfService => GetTranslation("yearsofservice");
        public static string ComplexityOfWork => GetTranslation("complexityofwork");
        public static string VacationForSixDayWorkWeek => GetTranslation("vacationforsixdayworkweek");
        public static string VacationForChildrenUpToFifteen => GetTranslation("vacationforchildrenuptofifteen");
        public static string VacationForOlderWorkers => GetTranslation("vacationforolderworkers");
        public static string VacationForDisabledPerson => GetTranslation("vacationfordisabledperson");
        public static string VacationForTheSixtyPercentDisability => GetTranslation("vacationforthesixtypercentdisability");
        public static string VacationToCareForDisabledChild => GetTranslation("vacationtocarefordisabledchild");
        public static string ExtraVacation => GetTranslation("extravacation");
        public static string StartTimeMustBeGreaterThenEndTime => GetTranslation("starttimemustbegreaterthenendtime");
        public static string ActiveWorkers => GetTranslation("activeworkers");
        public static string Departments => GetTranslation("departments");
        public static string WorkPlaces => GetTranslation("workplaces");
        /// <summary>
        /// The single-letter suffixes T, F, V, U, N, R and S are lowercased with the rest of the
        /// name. WorkingHoursS thus reads "workinghourss", with a doubled s. The seven keys stay
        /// unique because each suffix letter differs.
        /// </summary>
        public static string WorkingHoursT => GetTranslation("workinghourst");
        public static string WorkingHoursF => GetTranslation("workinghoursf");
        public static string WorkingHoursV => GetTranslation("workinghoursv");
        public static string WorkingHoursU => GetTranslation("workinghoursu");
        public static string WorkingHoursN => GetTranslation("workinghoursn");
        public static string WorkingHoursR => GetTranslation("workinghoursr");
        public static string WorkingHoursS => GetTranslation("workinghourss");
        public static string EmployType => GetTranslation("employtype");
        /// <summary>
        /// VacationType1 to VacationType9 and the lettered variants each read their own key.
        /// VacationTypeW is declared between B and C, but declaration order changes nothing: it
        /// still reads "vacationtypew". A caller mapping a type code to a label must pick the
        /// matching property itself.
        /// </summary>
        public static string VacationType1 => GetTranslation("vacationtype1");
        public static string VacationType2 => GetTranslation("vacationtype2");
        public static string VacationType3 => GetTranslation("vacationtype3");
        public static string VacationType4 => GetTranslation("vacationtype4");
        public static string VacationType5 => GetTranslation("vacationtype5");
        public static string VacationType6 => GetTranslation("vacationtype6");
        public static string VacationType7 => GetTranslation("vacationtype7");
        public static string VacationType8 => GetTranslation("vacationtype8");
        public static string VacationType9 => GetTranslation("vacationtype9");
        public static string VacationTypeA => GetTranslation("vacationtypea");
        public static string VacationTypeB => GetTranslation("vacationtypeb");
        public static string VacationTypeW => GetTranslation("vacationtypew");
        public static string VacationTypeC => GetTranslation("vacationtypec");
        public static string VacationTypeD => GetTranslation("vacationtyped");
        public static string VacationTypeE => GetTranslation("vacationtypee");
        public static string VacationTypeF => GetTranslation("vacationtypef");
        public static string VacationTypeG => GetTranslation("vacationtypeg");
        public static string VacationInYear => GetTranslation("vacationinyear");
        public static string UnusedVacation => GetTranslation("unusedvacation");
        public static string DisplayAll => GetTranslation("displayall");
        public static string ForYear => GetTranslation("foryear");
        public static string CalculateVacationCriteria => GetTranslation("calculatevacationcriteria");
        public static string DateOfEntry => GetTranslation("dateofentry");
        public static string WorkingPeriodsVacation => GetTranslation("workingperiodsvacation");
        public static string VacationIsUsedFrom => GetTranslation("vacationisusedfrom");
        public static string LastYearVacation => GetTranslation("lastyearvacation");
        public static string OpenDocumentCheckAndFixData => GetTranslation("opendocumentcheckandfixdata");
        public static string SetWorkHoursSettings => GetTranslation("setworkhourssettings");
        public static string SetWorkHourLinkDepartment => GetTranslation("setworkhourlinkdepartment");
        public static string SetWorkHourValidFrom => GetTranslation("setworkhourvalidfrom");
        public static string SelectedAll => GetTranslation("selectedall");
        public static string Additionally => GetTranslation("additionally");
        public static string CannotDeleteTrvlOrder => GetTranslation("cannotdeletetrvlorder");
        public static string TrvlOrderLinkedDoc => GetTranslation("trvlorderlinkeddoc");
        public static string TrvlOrderHasDocument => GetTranslation("trvlorderhasdocument");
        public static string TrvlOrder => GetTranslation("trvlorder");
        public static string TrvlOrderCannotDelete => GetTranslation("trvlordercannotdelete");
        public static string DoYouWantToTurnOffOptionSumHours => GetTranslation("doyouwanttoturnoffoptionsumhours");
        /// <summary>
        /// The word Five is part of the key name, not a parameter. The property accepts no number,
        /// so the wording returned for "maxfiveemployeestitle" is the same on every read.
        /// </summary>
        public static string MaxFiveEmployeesTitle => GetTranslation("maxfiveemployeestitle");
        public static string MaxFiveEmployeesDescription => GetTranslation("maxfiveemployeesdescription");
        public static string OrderWebLightLicence => GetTranslation("orderweblightlicence");
        public static string OrderHigherWebLightLicence => GetTranslation("orderhigherweblightlicence");
        public static string CancelEmployeeCreate => GetTranslation("cancelemployeecreate");
        public static string ContactAlreadyExists => GetTranslation("contactalreadyexists");
        public static string CheckInputStatusEInvoice => GetTranslation("checkinputstatuseinvoice");
        public static string LoginIrisCMTitle => GetTranslation("loginiriscmtitle");
        public static string LoginIrisCMSubTitle => GetTranslation("loginiriscmsubtitle");
        /// <summary>
        /// This key keeps the name's letters exactly, "loginiriscmscurrentlyloggedinusers". That
        /// includes the S after CM that the neighbouring LoginIrisCM keys lack, so a search for the
        /// sibling prefix "loginiriscmc" will not find it.
        /// </summary>
        public static string LoginIrisCMSCurrentlyLoggedInUsers => GetTranslation("loginiriscmscurrentlyloggedinusers");
        public static string LoginIrisCMOrderWLTitle => GetTranslation("loginiriscmorderwltitle");
        public static string LoginIrisCMOrderWLBody => GetTranslation("loginiriscmorderwlbody");
        /// <summary>
        /// Phone, email and URL entries are returned as plain translated strings, with no format
        /// check at this level. A caller that dials, mails or opens a link receives whatever string
        /// GetTranslation yields for the key.
        /// </summary>
        public static string LoginIrisCMOrderPhone => GetTranslation("loginiriscmorderphone");
        public static string LoginIrisCMOrderEmail => GetTranslation("loginiriscmorderemail");
        public static string LoginIrisCMViewCreateDocFromOrderInstructionsUrl => GetTranslation("loginiriscmviewcreatedocfromorderinstructionsurl");
        public static string RecordAlreadyInUse => GetTranslation("recordalreadyinuse");
        public static string UsersCMLicenseErrorTitle => GetTranslation("userscmlicenseerrortitle");
        public static string UsersCMLicenseErrorSubtitle => GetTranslation("userscmlicenseerrorsubtitle");
        public static string UsersCMLicenseErrorActionPanelTitle => GetTranslation("userscmlicenseerroractionpaneltitle");
        public static string UsersCMLicenseErrorActionPanelText => GetTranslation("userscmlicenseerroractionpaneltext");
        public static string UsersCMLicenseErrorActionPanelPhone => GetTranslation("userscmlicenseerroractionpanelphone");
        /// <summary>
        /// UsersCMLicenseErrorActionPanelUrl and UsersCMLicenseErrorHelpPanelUrl below read
        /// separate keys. Two panels can therefore show different link text even though their names
        /// end alike.
        /// </summary>
        public static string UsersCMLicenseErrorActionPanelUrl => GetTranslation("userscmlicenseerroractionpanelurl");
        public static string UsersCMLicenseErrorActionPanelEmail => GetTranslation("userscmlicenseerroractionpanelemail");
        public static string UsersCMLicenseErrorCancelPanelTitle => GetTranslation("userscmlicenseerrorcancelpaneltitle");
        public static string UsersCMLicenseErrorCancelPanelText => GetTranslation("userscmlicenseerrorcancelpaneltext");
        public static string UsersCMLicenseErrorHelpPanelTitle => GetTranslation("userscmlicenseerrorhelppaneltitle");
        public static string UsersCMLicenseErrorHelpPanelText => GetTranslation("userscmlicenseerrorhelppaneltext");
        public static string UsersCMLicenseErrorHelpPanelUrl => GetTranslation("userscmlicenseerrorhelppanelurl");
        public static string ProvisionSignedBy => GetTranslation("provisionsignedby");
        public static string InputMustBeNumber => GetTranslation("inputmustbenumber");
        public static string DoYouWantToCreateUserForEmployee => GetTranslation("doyouwanttocreateuserforemployee");
        public static string DataOfUser => GetTranslation("dataofuser");
        public static string LoginMethod => GetTranslation("loginmethod");
        public static string ModuleName => GetTranslation("modulename");
        public static string AddEmployeeToUsers => GetTranslation("addemployeetousers");
        public static string WorkerAlreadyExists => GetTranslation("workeralreadyexists");
        /// <summary>
        /// The four dashboard entries here use keys that begin with "dashpaw" instead of the
        /// lowercased property name. Renaming these properties never changes which text they
        /// return. A search for the property name among keys will not match them.
        /// </summary>
        public static string DashSeltatixConfigMessage => GetTranslation("dashpawconfigmessage");
        public static string DashSeltatixConfigCase1 => GetTranslation("dashpawconfigcase1");
        public static string DashSeltatixConfigCase2 => GetTranslation("dashpawconfigcase2");
        public static string DashSeltatixConfigCase3 => GetTranslation("dashpawconfigcase3");
        public static string DoYouWantToDeactivateUserForEmployee => GetTranslation("doyouwanttodeactivateuserforemployee");
        public static string DoYouWantToActivateUserForEmployee => GetTranslation("doyouwanttoactivateuserforemployee");
        public static string StockOverview => GetTranslation("stockoverview");
        public static string UserAlreadyExists => GetTranslation("useralreadyexists");
        public static string ContactPersonAlreadyExistsOnUser => GetTranslation("contactpersonalreadyexistsonuser");
        public static string TransferSerialNumbersToInventory => GetTranslation("transferserialnumberstoinventory");
        public static string TransferSerialNumbersWizard => GetTranslation("transferserialnumberswizard");
        public static string OutgoingServerForCompany => GetTranslation("outgoingserverforcompany");
        public static string Port => GetTranslation("port");
        public static string TestServer => GetTranslation("testserver");
        /// <summary>
        /// The key is "implicitsslortls": the acronyms and the joining word collapse into one
        /// lowercase run. The property returns only label text and applies no connection setting.
        /// </summary>
        public static string ImplicitSSLorTLS => GetTranslation("implicitsslortls");
        public static string EmployeeMissingEntryDateTitle => GetTranslation("employeemissingentrydatetitle");
        public static string EmployeeMissingEntryDateDescription => GetTranslation("employeemissingentrydatedescription");
        public static string EnterEntryDate => GetTranslation("enterentrydate");
        public static string EnterEntryDateDescription => GetTranslation("enterentrydatedescription");
        public static string TipFiscalization => GetTranslation("tipfiscalization");
        public static string BPTipDocType => GetTranslation("bptipdoctype");
        public static string FiscalizeTip => GetTranslation("fiscalizetip");
        /// <summary>
        /// Each fiscalization message, from TipFiscalization to SubsequentTipsFiscalization, reads
        /// its own key. Deciding which message applies to a given invoice state is left entirely to
        /// the caller.
        /// </summary>
        public static string InvoiceNotFiscalizedTipFiscalizationNotPossible => GetTranslation("invoicenotfiscalizedtipfiscalizationnotpossible");
        public static string TipFiscalizationNotPossibleMissingDocTypeReceipt => GetTranslation("tipfiscalizationnotpossiblemissingdoctypereceipt");
        public static string ReallyFiscalizeTip => GetTranslation("reallyfiscalizetip");
        public static string FiscalizationFinished => GetTranslation("fiscalizationfinished");
        public static string SerialNumberN => GetTranslation("serialnumbern");
        public static string FiscalizationDate => GetTranslation("fiscalizationdate");
        public static string SubsequentTipsFiscalization => GetTranslation("subsequenttipsfiscalization");
        public static string HolidayFor => GetTranslation("holidayfor");
        public static string Affiliation => GetTranslation("affiliation");
        /// <summary>
        /// The four religion entries are independent keys. Nothing here ties them to a holiday
        /// calendar or to the Affiliation label above; any such pairing is made by the caller.
        /// </summary>
        public static string ReligionChristian => GetTranslation("religionchristian");
        public static string ReligionOrthodox => GetTranslation("religionorthodox");
        public static string ReligionIslamic => GetTranslation("religionislamic");
        public static string ReligionJewish => GetTranslation("religionjewish");
        public static string Security => GetTranslation("security");
        public static string PasswordComplexity => GetTranslation("passwordcomplexity");
        public static string MinPasswordLength => GetTranslation("minpasswordlength");
        public static string AutomaticLogOut => GetTranslation("automaticlogout");
        public static string PasswordValidity => GetTranslation("passwordvalidity");
        public static string DaysLowercase => GetTranslation("dayslowercase");
        /// <summary>
        /// Easy and Custom, with Medium and Demanding near the end of the class, read four separate
        /// keys. Their declaration apart from each other has no bearing on how a caller orders them
        /// in a list.
        /// </summary>
        public static string Easy => GetTranslation("easy");
        public static string Custom => GetTranslation("custom");
        public static string PasswordVerification => GetTranslation("passwordverification");
        public static string Complexity => GetTranslation("complexity");
        public static string UseComplexity => GetTranslation("usecomplexity");
        public static string CannotCombinePromotionalDiscountAndPromotionalPrice => GetTranslation("cannotcombinepromotionaldiscountandpromotionalprice");
        public static string CashRegIsTip => GetTranslation("cashregistip");
        public static string PasswordExpired => GetTranslation("passwordexpired");
        /// <summary>
        /// PasswordExpiresInNDays takes no day count. Any number of days shown with this text must
        /// be supplied by the caller, since the property returns the text for
        /// "passwordexpiresinndays" as is.
        /// </summary>
        public static string PasswordExpiresInNDays => GetTranslation("passwordexpiresinndays");
        public static string ProtocolNumber => GetTranslation("protocolnumber");
        public static string ProtocolNumberShort => GetTranslation("protocolnumbershort");
        public static string ServiceDNList => GetTranslation("servicednlist");
        public static string WorkOrderServices => GetTranslation("workorderservices");
        public static string ShowCompleted => GetTranslation("showcompleted");
        public static string WorkDoneReporting => GetTranslation("workdonereporting");
        public static string Tools => GetTranslation("tools");
        public static string Tool => GetTranslation("tool");
        public static string NewTool => GetTranslation("newtool");
        public static string WorkBook => GetTranslation("workbook");
        public static string PlaceOfWork => GetTranslation("placeofwork");
        /// <summary>
        /// This key follows the property name letter for letter, "entracecause". A search for it
        /// must use that exact spelling.
        /// </summary>
        public static string EntraceCause => GetTranslation("entracecause");
        public static string CeaseCause => GetTranslation("ceasecause");
        public static string TrialPeriod => GetTranslation("trialperiod");
        public static string IsCounted => GetTranslation("iscounted");
        public static string Jubilee => GetTranslation("jubilee");
        public static string BeneCode => GetTranslation("benecode");
        public static string BeneIncrease => GetTranslation("beneincrease");
        public static string BeneEra => GetTranslation("beneera");
        public static string InCompany => GetTranslation("incompany");
        public static string OutsideCompany => GetTranslation("outsidecompany");
        public static string Purchased => GetTranslation("purchased");
        public static string DormantEmploymentRelationship => GetTranslation("dormantemploymentrelationship");
        public static string ExtendedMIO => GetTranslation("extendedmio");
        public static string Employment => GetTranslation("employment");
        public static string StudentWork => GetTranslation("studentwork");
        public static string PartTimeWork => GetTranslation("parttimework");
        public static string ContractorWork => GetTranslation("contractorwork");
        public static string CostDrvs => GetTranslation("costdrvs");
        /// <summary>
        /// IRIS1006038Title and IRIS1006038Text share the stem "iris1006038" and differ only by the
        /// suffix. Title and body are therefore two lookups that can be edited independently.
        /// </summary>
        public static string IRIS1006038Title => GetTranslation("iris1006038title");
        public static string IRIS1006038Text => GetTranslation("iris1006038text");
        public static string Ignore => GetTranslation("ignore");
        public static string ChangeIt => GetTranslation("changeit");
        public static string CoverTheExistingPeriod => GetTranslation("covertheexistingperiod");
        public static string IRIS4791Title => GetTranslation("iris4791title");
        public static string IRIS4791Text => GetTranslation("iris4791text");
        public static string RecalculateTax => GetTranslation("recalculatetax");
        public static string RecalculateTaxSubText => GetTranslation("recalculatetaxsubtext");
        public static string AbandonTaxRecalculateChangeWayOfProcurement => GetTranslation("abandontaxrecalculatechangewayofprocurement");
        public static string DocumentPreviewNotAvailable => GetTranslation("documentpreviewnotavailable");
        public static string CompletedShort => GetTranslation("completedshort");
        public static string TheMatter => GetTranslation("thematter");
        public static string NoIncrease => GetTranslation("noincrease");
        /// <summary>
        /// From12ToNMonths reads "from12tonmonths": the digits stay and the N is lowercased with
        /// everything else. No month count is substituted here.
        /// </summary>
        public static string From12ToNMonths => GetTranslation("from12tonmonths");
        public static string CreationTime => GetTranslation("creationtime");
        public static string TakePhoto => GetTranslation("takephoto");
        /// <summary>
        /// YearShort, MonthShort and DayShort read their own keys. They are separate from any
        /// full-length year, month or day text, so changing the long form does not change the short
        /// one.
        /// </summary>
        public static string YearShort => GetTranslation("yearshort");
        public static string MonthShort => GetTranslation("monthshort");
        public static string DayShort => GetTranslation("dayshort");
        public static string CalculationOn => GetTranslation("calculationon");
        /// <summary>
        /// These two education permission messages read keys distinct from the travel order
        /// variants earlier in the class. "youarenotallowedtodeleteeducation" and
        /// "youarenotallowedtodeletetravelorder" share only a prefix.
        /// </summary>
        public static string YouAreNotAllowedToDeleteEducation => GetTranslation("youarenotallowedtodeleteeducation");
        public static string YouAreNotAllowedToCopyEducation => GetTranslation("youarenotallowedtocopyeducation");
        public static string Medium => GetTranslation("medium");
        public static string Demanding => GetTranslation("demanding");
        public static string Characters => GetTranslation("characters");
        public static string CustomComplexity => GetTranslation("customcomplexity");
        public static string PasswordStrength => GetTranslation("passwordstrength");
        /// <summary>
        /// New entries follow the same one-line form. The quoted key is the only link between a
        /// property and its text, so it must be spelled exactly as GetTranslation expects; the
        /// property name itself plays no part in the lookup.
        /// </summary>
        public static string ExpirationAlert => GetTranslation("expirationalert");

    }
}
}
