/*
 * Provides read-only static string properties, nested as Loc inside Localizer, that each return
 * the result of GetTranslation for one fixed text key. The properties are expression-bodied, so
 * nothing is stored: each read calls GetTranslation again with the same literal, and the caller
 * gets whatever that call returns at that moment. The key is the property's name in lower case;
 * for example, InventoryFixedAssetsExport asks for "inventoryfixedassetsexport". GetTranslation is
 * resolved from the enclosing Localizer or Loc class, and callers reach a text as
 * Localizer.Loc.Name.
 */
namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    public static partial class Loc
    {
        /// <summary>
        /// The first group holds the fixed-asset texts, all with the "inventoryfixedassets" prefix.
        /// The C# name and the key literal are separate at compile time. Renaming the property with
        /// a refactoring tool leaves the string untouched, so the lookup still uses the old key.
        /// Editing only the string keeps every caller compiling, but it silently asks
        /// GetTranslation for a different entry.
        /// </summary>
        public static string InventoryFixedAssetsExportConfirmation => GetTranslation("inventoryfixedassetsexportconfirmation");
        public static string InventoryFixedAssetsExportLiquidatedFA => GetTranslation("inventoryfixedassetsexportliquidatedfa");
        /// <summary>
        /// BasicImportIFANotEmpty becomes "inventoryfixedassetsbasicimportifanotempty": the capital
        /// letters of the name become lower case and nothing else changes, with no separators
        /// added.
        /// </summary>
        public static string InventoryFixedAssetsBasicImportIFANotEmpty => GetTranslation("inventoryfixedassetsbasicimportifanotempty");
        public static string InventoryFixedAssetsImportConfirmation => GetTranslation("inventoryfixedassetsimportconfirmation");
        /// <summary>
        /// The file-structure error text and the confirmation texts above are separate keys.
        /// Reading one never triggers a lookup of another, so a caller that shows a confirmation
        /// and then an error makes two independent GetTranslation calls.
        /// </summary>
        public static string InventoryFixedAssetsImportFileStructureError => GetTranslation("inventoryfixedassetsimportfilestructureerror");
        public static string InventoryFixedAssetsExport => GetTranslation("inventoryfixedassetsexport");
        public static string InventoryFixedAssetsBasicImport => GetTranslation("inventoryfixedassetsbasicimport");
        public static string InventoryFixedAssetsAdvancedImport => GetTranslation("inventoryfixedassetsadvancedimport");
        /// <summary>
        /// OperationCompleted starts a run of general labels that share no prefix. Their grouping
        /// in this class has no effect on lookup, because each property carries its own literal
        /// key.
        /// </summary>
        public static string OperationCompleted => GetTranslation("operationcompleted");
        /// <summary>
        /// POAEU is used as it stands and reads "poaeu". Since the key is just the lowercased name,
        /// a new property whose name differs from an existing one only in letter case would ask for
        /// the same entry.
        /// </summary>
        public static string POAEU => GetTranslation("poaeu");
        public static string Upload => GetTranslation("upload");
        /// <summary>
        /// eWorkFlow starts with a lower-case letter, unlike its neighbours, yet its key
        /// "eworkflow" is the same string an EWorkFlow spelling would give. This shows that the
        /// literal, not the casing of the C# name, decides which entry is read.
        /// </summary>
        public static string eWorkFlow => GetTranslation("eworkflow");
        public static string Branch => GetTranslation("branch");
        public static string Commit => GetTranslation("commit");
        public static string EffectiveDate => GetTranslation("effectivedate");
        public static string DrivingTestCategories => GetTranslation("drivingtestcategories");
        public static string BusinessProcesses => GetTranslation("businessprocesses");
        public static string AddingTraffic => GetTranslation("addingtraffic");
        public static string TravelOrdersFrom => GetTranslation("travelordersfrom");
        /// <summary>
        /// The "...From" and "...To" labels below (CalcFrom, TripTo, ArrivalsFrom, PaymentDateTo
        /// and others) each have their own key. Nothing here joins a From text with a To text, so a
        /// caller showing a range reads two properties.
        /// </summary>
        public static string CalcFrom => GetTranslation("calcfrom");
        public static string CompanyVehicles => GetTranslation("companyvehicles");
        public static string RegNoShort => GetTranslation("regnoshort");
        public static string ExpenseType => GetTranslation("expensetype");
        public static string DisplayOnPrint => GetTranslation("displayonprint");
        public static string TaskDateCreated => GetTranslation("taskdatecreated");
        public static string MaximumCashAmount => GetTranslation("maximumcashamount");
        /// <summary>
        /// IREK reads "irek". The two labels that follow embed the same letters in longer keys,
        /// "isnotreportedtoirek" and "isreportedtoirek", which are distinct entries.
        /// </summary>
        public static string IREK => GetTranslation("irek");
        public static string TripTo => GetTranslation("tripto");
        public static string ArrivalsFrom => GetTranslation("arrivalsfrom");
        public static string PayoutsFrom => GetTranslation("payoutsfrom");
        public static string CostsFrom => GetTranslation("costsfrom");
        public static string PaymentDateTo => GetTranslation("paymentdateto");
        public static string DeparturesFrom => GetTranslation("departuresfrom");
        public static string Tolerance => GetTranslation("tolerance");
        public static string IsNotReportedToIREK => GetTranslation("isnotreportedtoirek");
        public static string IsReportedToIREK => GetTranslation("isreportedtoirek");
        /// <summary>
        /// The B series runs from B01IREK to B20IREK, with lettered members inserted. B6a, B6b,
        /// B6c, B6w, B6d and B6e follow B06, and B9a follows B09. The numbered members use two
        /// digits (B06IREK reads "b06irek"), while the lettered ones use one digit and a letter
        /// (B6aIREK reads "b6airek"). These are separate members, not an indexed collection, so
        /// code that needs entry 6a must name B6aIREK directly. Nothing here maps a number or
        /// letter to a property.
        /// </summary>
        public static string B01IREK => GetTranslation("b01irek");
        public static string B02IREK => GetTranslation("b02irek");
        public static string B03IREK => GetTranslation("b03irek");
        public static string B04IREK => GetTranslation("b04irek");
        public static string B05IREK => GetTranslation("b05irek");
        public static string B06IREK => GetTranslation("b06irek");
        public static string B6aIREK => GetTranslation("b6airek");
        public static string B6bIREK => GetTranslation("b6birek");
        public static string B6cIREK => GetTranslation("b6cirek");
        /// <summary>
        /// B6wIREK is declared between B6c and B6d. Declaration order has no effect on which key a
        /// property reads, so moving it would change nothing at run time.
        /// </summary>
        public static string B6wIREK => GetTranslation("b6wirek");
        public static string B6dIREK => GetTranslation("b6direk");
        public static string B6eIREK => GetTranslation("b6eirek");
        /// <summary>
        /// The two-digit numbering resumes here with "b07irek" and runs without gaps to "b20irek".
        /// B9aIREK is the only lettered member after B6e.
        /// </summary>
        public static string B07IREK => GetTranslation("b07irek");
        public static string B08IREK => GetTranslation("b08irek");
        public static string B09IREK => GetTranslation("b09irek");
        /// <summary>
        /// B9aIREK reads "b9airek", which follows the one-digit-plus-letter pattern of the B6
        /// lettered group and not the two-digit pattern of B09IREK.
        /// </summary>
        public static string B9aIREK => GetTranslation("b9airek");
        public static string B10IREK => GetTranslation("b10irek");
        public static string B11IREK => GetTranslation("b11irek");
        public static string B12IREK => GetTranslation("b12irek");
        public static string B13IREK => GetTranslation("b13irek");
        public static string B14IREK => GetTranslation("b14irek");
        public static string B15IREK => GetTranslation("b15irek");
        public static string B16IREK => GetTranslation("b16irek");
        public static string B17IREK => GetTranslation("b17irek");
        public static string B18IREK => GetTranslation("b18irek");
        public static string B19IREK => GetTranslation("b19irek");
        public static string B20IREK => GetTranslation("b20irek");
        /// <summary>
        /// The work-order and service search titles and the billable and non-chargeable labels
        /// follow. Each warehouse variant, such as BillableWarehouse, has its own key and is not
        /// built from its base label at run time.
        /// </summary>
        public static string WOSearchTitle => GetTranslation("wosearchtitle");
        public static string WOLabelPrint => GetTranslation("wolabelprint");
        public static string Billable => GetTranslation("billable");
        public static string BillableWarehouse => GetTranslation("billablewarehouse");
        /// <summary>
        /// NonChagreable reads "nonchagreable", and its warehouse variant reads
        /// "nonchagreablewarehouse". Both literals contain the same letters as their property
        /// names.
        /// </summary>
        public static string NonChagreable => GetTranslation("nonchagreable");
        public static string NonChagreableWarehouse => GetTranslation("nonchagreablewarehouse");
        public static string SVCSearchTitle => GetTranslation("svcsearchtitle");
        public static string NonWorkingDays => GetTranslation("nonworkingdays");
        public static string VacationForPeriod => GetTranslation("vacationforperiod");
        public static string CustomFields => GetTranslation("customfields");
        /// <summary>
        /// The Employed family (Start, To, End, plain, AsOf, and EmployedUntil further down) uses
        /// six separate keys. There is no fallback from one to another in this code, so each label
        /// must exist as its own entry.
        /// </summary>
        public static string EmployedStart => GetTranslation("employedstart");
        public static string EmployedTo => GetTranslation("employedto");
        public static string EmployedEnd => GetTranslation("employedend");
        public static string Employed => GetTranslation("employed");
        public static string EmployedAsOf => GetTranslation("employedasof");
        public static string StartFrom => GetTranslation("startfrom");
        public static string Adding => GetTranslation("adding");
        /// <summary>
        /// CopyStatuses, SeparateLinksControl and the internal-document texts that follow are
        /// independent labels. ServiceBuyer and ServiceSupplier are two keys, not one text with a
        /// role inserted.
        /// </summary>
        public static string CopyStatuses => GetTranslation("copystatuses");
        public static string SeparateLinksControl => GetTranslation("separatelinkscontrol");
        public static string Internal => GetTranslation("internal");
        public static string ServiceBuyer => GetTranslation("servicebuyer");
        public static string ServiceSupplier => GetTranslation("servicesupplier");
        public static string DeferredStorage => GetTranslation("deferredstorage");
        public static string InternalDocumentOptions => GetTranslation("internaldocumentoptions");
        public static string TypeOfDocSummary => GetTranslation("typeofdocsummary");
        /// <summary>
        /// The FillPrice group covers the ways a price can be filled (on receive, on ident, from
        /// the current warehouse, automatic, calculated on ident, or none). The property only
        /// returns the label for an option; it does not select the option.
        /// </summary>
        public static string FillPriceReceive => GetTranslation("fillpricereceive");
        public static string FillPriceIdent => GetTranslation("fillpriceident");
        public static string EnterFillPrice => GetTranslation("enterfillprice");
        public static string FillPriceFromCurrentWarehouse => GetTranslation("fillpricefromcurrentwarehouse");
        public static string AutomaticFillPrice => GetTranslation("automaticfillprice");
        public static string FillPriceOnIdent => GetTranslation("fillpriceonident");
        public static string FillPriceCalcOnIdent => GetTranslation("fillpricecalconident");
        public static string NoFillPrice => GetTranslation("nofillprice");
        public static string TypeMaterial => GetTranslation("typematerial");
        public static string OwnConsumption => GetTranslation("ownconsumption");
        public static string FillDepartment => GetTranslation("filldepartment");
        public static string DocumentSettings => GetTranslation("documentsettings");
        public static string DocumentFromPriceChangeCreate => GetTranslation("documentfrompricechangecreate");
        public static string DoesNotFill => GetTranslation("doesnotfill");
        /// <summary>
        /// IRIS7919Title and IRIS7919Text are read separately, and each has its own key. Showing
        /// both means two GetTranslation calls, and changing one key does not affect the other.
        /// </summary>
        public static string IRIS7919Title => GetTranslation("iris7919title");
        public static string IRIS7919Text => GetTranslation("iris7919text");
        public static string OptionPrint => GetTranslation("optionprint");
        public static string OptionPrintDoc1or2AlreadyExistsText => GetTranslation("optionprintdoc1or2alreadyexiststext");
        public static string LinkedDocumentsReview => GetTranslation("linkeddocumentsreview");
        /// <summary>
        /// LinkDoc1 and LinkDoc2 read "linkdoc1" and "linkdoc2". The digit is part of the literal,
        /// so there is no shared parameterised text for linked documents.
        /// </summary>
        public static string LinkDoc1 => GetTranslation("linkdoc1");
        public static string LinkDoc2 => GetTranslation("linkdoc2");
        public static string DocumentList => GetTranslation("documentlist");
        public static string Filters => GetTranslation("filters");
        public static string SearchFind => GetTranslation("searchfind");
        public static string SearchPlaceholder => GetTranslation("searchplaceholder");
        /// <summary>
        /// ChangePaymentMethodOnFiscalizedInvoice returns a whole message text under one long key.
        /// As with the short labels, no values are inserted here; any formatting happens in the
        /// caller.
        /// </summary>
        public static string ChangePaymentMethodOnFiscalizedInvoice => GetTranslation("changepaymentmethodonfiscalizedinvoice");
        public static string Participants => GetTranslation("participants");
        public static string BankPostingStart => GetTranslation("bankpostingstart");
        /// <summary>
        /// The disability-record labels start here: description, cause, creation date, physical
        /// malfunction with its description and date, and conclusion with its date.
        /// </summary>
        public static string DescriptionOfDisability => GetTranslation("descriptionofdisability");
        public static string CauseOfOccurrence => GetTranslation("causeofoccurrence");
        public static string DateOfCreation => GetTranslation("dateofcreation");
        public static string PhysicalMalfunction => GetTranslation("physicalmalfunction");
        public static string DescriptionOfPhysicalMalfunction => GetTranslation("descriptionofphysicalmalfunction");
        public static string DateOfPhysicalMalfunction => GetTranslation("dateofphysicalmalfunction");
        public static string Conclusion => GetTranslation("conclusion");
        /// <summary>
        /// DateOfConclustion reads "dateofconclustion", which has the same letters as the property
        /// name, so a caller must use that exact member to get this entry.
        /// </summary>
        public static string DateOfConclustion => GetTranslation("dateofconclustion");
        /// <summary>
        /// DisabilityType1 to DisabilityType11 are eleven properties whose keys have no zero
        /// padding. DisabilityType1 reads "disabilitytype1", and DisabilityType10 reads
        /// "disabilitytype10". The numbering starts at 1, and a caller holding a type number needs
        /// its own mapping to the matching member.
        /// </summary>
        public static string DisabilityType1 => GetTranslation("disabilitytype1");
        public static string DisabilityType2 => GetTranslation("disabilitytype2");
        public static string DisabilityType3 => GetTranslation("disabilitytype3");
        public static string DisabilityType4 => GetTranslation("disabilitytype4");
        public static string DisabilityType5 => GetTranslation("disabilitytype5");
        public static string DisabilityType6 => GetTranslation("disabilitytype6");
        public static string DisabilityType7 => GetTranslation("disabilitytype7");
        public static string DisabilityType8 => GetTranslation("disabilitytype8");
        public static string DisabilityType9 => GetTranslation("disabilitytype9");
        public static string DisabilityType10 => GetTranslation("disabilitytype10");
        public static string DisabilityType11 => GetTranslation("disabilitytype11");
        /// <summary>
        /// PhysicalMalfunction1 to PhysicalMalfunction8 are eight properties, keyed from
        /// "physicalmalfunction1" to "physicalmalfunction8". The unnumbered PhysicalMalfunction
        /// declared above reads "physicalmalfunction", a different entry from any numbered one.
        /// </summary>
        public static string PhysicalMalfunction1 => GetTranslation("physicalmalfunction1");
        public static string PhysicalMalfunction2 => GetTranslation("physicalmalfunction2");
        public static string PhysicalMalfunction3 => GetTranslation("physicalmalfunction3");
        public static string PhysicalMalfunction4 => GetTranslation("physicalmalfunction4");
        public static string PhysicalMalfunction5 => GetTranslation("physicalmalfunction5");
        public static string PhysicalMalfunction6 => GetTranslation("physicalmalfunction6");
        public static string PhysicalMalfunction7 => GetTranslation("physicalmalfunction7");
        public static string PhysicalMalfunction8 => GetTranslation("physicalmalfunction8");
        /// <summary>
        /// These cause labels (injury at work, occupational disease, disease, injury outside work,
        /// incompetence, imminent danger) are separate keys, not a numbered series, so they can be
        /// renamed or reordered without affecting one another.
        /// </summary>
        public static string InjuryAtWork => GetTranslation("injuryatwork");
        public static string OccupationalDisease => GetTranslation("occupationaldisease");
        public static string Disease => GetTranslation("disease");
        public static string InjuryOutsideOfWork => GetTranslation("injuryoutsideofwork");
        public static string ProfessionIncompetenceAtWork => GetTranslation("professionincompetenceatwork");
        public static string ImminentDangerFromOccurringDisabiity => GetTranslation("imminentdangerfromoccurringdisabiity");
        /// <summary>
        /// The disability codes come in two numbered sets that start at 0: HR0 to HR3 (four
        /// members) and SI0 to SI6 (seven members). They are followed by the single
        /// DisabilityCodeMKS. The country letters are part of each key, for example
        /// "disabilitycodehr0" and "disabilitycodesi0", so the two sets never share an entry even
        /// at the same number.
        /// </summary>
        public static string DisabilityCodeHR0 => GetTranslation("disabilitycodehr0");
        public static string DisabilityCodeHR1 => GetTranslation("disabilitycodehr1");
        public static string DisabilityCodeHR2 => GetTranslation("disabilitycodehr2");
        public static string DisabilityCodeHR3 => GetTranslation("disabilitycodehr3");
        public static string DisabilityCodeSI0 => GetTranslation("disabilitycodesi0");
        public static string DisabilityCodeSI1 => GetTranslation("disabilitycodesi1");
        public static string DisabilityCodeSI2 => GetTranslation("disabilitycodesi2");
        public static string DisabilityCodeSI3 => GetTranslation("disabilitycodesi3");
        public static string DisabilityCodeSI4 => GetTranslation("disabilitycodesi4");
        public static string DisabilityCodeSI5 => GetTranslation("disabilitycodesi5");
        public static string DisabilityCodeSI6 => GetTranslation("disabilitycodesi6");
        public static string DisabilityCodeMKS => GetTranslation("disabilitycodemks");
        public static string PhysicalMalfunctionHelpService => GetTranslation("physicalmalfunctionhelpservice");
        /// <summary>
        /// DisabilityType without a number reads "disabilitytype". It sits apart from the eleven
        /// numbered type keys, so the heading and the options are separate entries.
        /// </summary>
        public static string DisabilityType => GetTranslation("disabilitytype");
        public static string DisabledPersonAbovePrescribedQuota => GetTranslation("disabledpersonaboveprescribedquota");
        public static string DataAboutDisability => GetTranslation("dataaboutdisability");
        public static string PeriodTo => GetTranslation("periodto");
        public static string EprocessStarted => GetTranslation("eprocessstarted");
        public static string RentedVehicle => GetTranslation("rentedvehicle");
        public static string Unlimited => GetTranslation("unlimited");
        /// <summary>
        /// The permit and residency labels, including the permit numbers and the validity From and
        /// Until dates, are plain keys. Nothing here checks or formats the values they label.
        /// </summary>
        public static string WorkPermit => GetTranslation("workpermit");
        public static string SinglePermit => GetTranslation("singlepermit");
        public static string Residency => GetTranslation("residency");
        public static string ForeignersIncomeTaxRelief => GetTranslation("foreignersincometaxrelief");
        /// <summary>
        /// The two foreign-income relief prompts are complete question texts under long keys. The
        /// property returns them unchanged, and GeneralReliefIncludedInTaxBaseCalculation below is
        /// a separate message.
        /// </summary>
        public static string DoYouWantToExcludeGeneralReliefForForeigner => GetTranslation("doyouwanttoexcludegeneralreliefforforeigner");
        public static string SelectPeriodForExcludingGeneralReliefInTaxCalculation => GetTranslation("selectperiodforexcludinggeneralreliefintaxcalculation");
        public static string GeneralReliefIncludedInTaxBaseCalculation => GetTranslation("generalreliefincludedintaxbasecalculation");
        public static string WorkPermitNumber => GetTranslation("workpermitnumber");
        public static string ResidencePermitNumber => GetTranslation("residencepermitnumber");
        public static string ResidencePermitValidFrom => GetTranslation("residencepermitvalidfrom");
        public static string ResidencePermitValidUntil => GetTranslation("residencepermitvaliduntil");
        /// <summary>
        /// The user and login messages come in pairs: an existence notice and a question offering
        /// the next step, such as UserExistsNotActiveQuestion or LoginExistsConnectQuestion. The
        /// notice and the question are separate keys, so a dialog that shows both reads two
        /// properties.
        /// </summary>
        public static string UserExists => GetTranslation("userexists");
        public static string UserAlreadyExistsNotActive => GetTranslation("useralreadyexistsnotactive");
        public static string UserExistsNotActiveQuestion => GetTranslation("userexistsnotactivequestion");
        public static string LoginExistsConnectQuestion => GetTranslation("loginexistsconnectquestion");
        public static string LoginAlreadyExists => GetTranslation("loginalreadyexists");
        public static string UserConnectToLogin => GetTranslation("userconnecttologin");
        public static string NoPersonalFolderWarning => GetTranslation("nopersonalfolderwarning");
        public static string FinishAll => GetTranslation("finishall");
        public static string DocTypeCompGds => GetTranslation("doctypecompgds");
        public static string DocTypeNewDocEachIssue => GetTranslation("doctypenewdoceachissue");
        public static string OpenClassification => GetTranslation("openclassification");
        public static string OpenClassificationDescription => GetTranslation("openclassificationdescription");
        public static string ChangeHistory => GetTranslation("changehistory");
        /// <summary>
        /// DisabilityPeriodStartNotUnique is a message key on its own. Whether a period start is
        /// unique is not checked here; this property only supplies the text.
        /// </summary>
        public static string DisabilityPeriodStartNotUnique => GetTranslation("disabilityperiodstartnotunique");
        public static string Organizer => GetTranslation("organizer");
        /// <summary>
        /// DateAndTimeFormatUpper reads "dateandtimeformatupper". Its returned string is whatever
        /// GetTranslation yields for that key, so any caller that relies on its exact content
        /// depends on the translation entry, not on this code.
        /// </summary>
        public static string DateAndTimeFormatUpper => GetTranslation("dateandtimeformatupper");
        public static string EventDeletedEmailNotSent => GetTranslation("eventdeletedemailnotsent");
        public static string CalendarType => GetTranslation("calendartype");
        public static string TaskDateDue => GetTranslation("taskdatedue");
        public static string TaskResponsiblePerson => GetTranslation("taskresponsibleperson");
        public static string TaskType => GetTranslation("tasktype");
        public static string FinancialOverview => GetTranslation("financialoverview");
        public static string NoFinancialreviews => GetTranslation("nofinancialreviews");
        public static string NewDocumentFromTemplate => GetTranslation("newdocumentfromtemplate");
        public static string Download => GetTranslation("download");
        /// <summary>
        /// The case-management labels follow: court, dispute value, representative, opposite party,
        /// internal case number and completion date. The four validation-error texts that follow
        /// are separate keys, one for each field.
        /// </summary>
        public static string CompetentCourt => GetTranslation("competentcourt");
        public static string DisputeValue => GetTranslation("disputevalue");
        public static string Representative => GetTranslation("representative");
        public static string OppositeParty => GetTranslation("oppositeparty");
        public static string InternalCaseNumber => GetTranslation("internalcasenumber");
        public static string CompletionDate => GetTranslation("completiondate");
        public static string InternalCaseNumberEdit => GetTranslation("internalcasenumberedit");
        public static string InternalNumberValidationError => GetTranslation("internalnumbervalidationerror");
        public static string ResponsiblePersonValidationError => GetTranslation("responsiblepersonvalidationerror");
        public static string CustomerValidationError => GetTranslation("customervalidationerror");
        public static string OppositePartyValidationError => GetTranslation("oppositepartyvalidationerror");
        /// <summary>
        /// DeleteCase and DeleteCases are two keys, singular and plural. This code does not choose
        /// between them by count; the caller picks the member.
        /// </summary>
        public static string DeleteCase => GetTranslation("deletecase");
        public static string DeleteCases => GetTranslation("deletecases");
        public static string Templates => GetTranslation("templates");
        /// <summary>
        /// The four workflow identifier labels (parent instance, parent workflow name, task
        /// instance, workflow instance) each read their own key.
        /// </summary>
        public static string ParentInstanceId => GetTranslation("parentinstanceid");
        public static string ParentWorkflowName => GetTranslation("parentworkflowname");
        public static string TaskInstanceId => GetTranslation("taskinstanceid");
        public static string WorkflowInstanceId => GetTranslation("workflowinstanceid");
        /// <summary>
        /// The travel-order expense copy texts: FromPosition, ToPosition, FromTravelOrder and
        /// ToTravelOrder label the two ends of a copy. The validation message and the result
        /// message are separate entries.
        /// </summary>
        public static string CopyAdditionalTravelOrderExpenses => GetTranslation("copyadditionaltravelorderexpenses");
        public static string FromPosition => GetTranslation("fromposition");
        public static string ToPosition => GetTranslation("toposition");
        public static string CopyTravelOrderExpenseValidationMess => GetTranslation("copytravelorderexpensevalidationmess");
        public static string CopyTravelOrderExpenseMess => GetTranslation("copytravelorderexpensemess");
        public static string FromTravelOrder => GetTranslation("fromtravelorder");
        public static string ToTravelOrder => GetTranslation("totravelorder");
        public static string RenumberingOfPositions => GetTranslation("renumberingofpositions");
        public static string CheckTheValuesInDateFromAndDateTo => GetTranslation("checkthevaluesindatefromanddateto");
        public static string InsertPosition => GetTranslation("insertposition");
        public static string AreYouSureYouWantToResetTheDocumentPosition => GetTranslation("areyousureyouwanttoresetthedocumentposition");
        public static string LoadDocuments => GetTranslation("loaddocuments");
        /// <summary>
        /// WebDateFormat reads "webdateformat". Like the other format-named key above, it returns
        /// text from the lookup and performs no date formatting of its own.
        /// </summary>
        public static string WebDateFormat => GetTranslation("webdateformat");
        /// <summary>
        /// The proportional annual-leave labels include Entry, Exit and Propotional, which reads
        /// "propotional". The literal has the same letters as the property name, so callers must
        /// use this member as written to reach that entry.
        /// </summary>
        public static string ProportionalAnnualLeaveCalculation => GetTranslation("proportionalannualleavecalculation");
        public static string EmployeesWithAnnualLeaveCalculatiion => GetTranslation("employeeswithannualleavecalculatiion");
        public static string Entry => GetTranslation("entry");
        public static string Exit => GetTranslation("exit");
        public static string Propotional => GetTranslation("propotional");
        public static string EmployedUntil => GetTranslation("employeduntil");
        public static string PositionOverview => GetTranslation("positionoverview");
        public static string Divide => GetTranslation("divide");
        public static string TransferBtn => GetTranslation("transferbtn");
        public static string Signer => GetTranslation("signer");
        public static string Column => GetTranslation("column");
        /// <summary>
        /// The serial-number and variant labels, with LengthShort and the handling and filler
        /// options, are plain keys.
        /// </summary>
        public static string SerialNumbersTemplate => GetTranslation("serialnumberstemplate");
        public static string ProductVariants => GetTranslation("productvariants");
        public static string EnterSerialNumbers => GetTranslation("enterserialnumbers");
        public static string LengthShort => GetTranslation("lengthshort");
        public static string Handling => GetTranslation("handling");
        public static string Filler => GetTranslation("filler");
        public static string NoHandling => GetTranslation("nohandling");
        /// <summary>
        /// Left, Right and Center read "left", "right" and "center". These are display texts only
        /// and set no alignment.
        /// </summary>
        public static string Left => GetTranslation("left");
        public static string Right => GetTranslation("right");
        public static string Center => GetTranslation("center");
        /// <summary>
        /// SqlForSelect, SqlForDefaults and SqlForControl return label texts under keys with the
        /// "sqlfor" prefix. They hold no SQL and run none.
        /// </summary>
        public static string SqlForSelect => GetTranslation("sqlforselect");
        public static string SqlForDefaults => GetTranslation("sqlfordefaults");
        public static string SqlForControl => GetTranslation("sqlforcontrol");
        public static string District => GetTranslation("district");
        /// <summary>
        /// This message key is one long lowercased sentence. The check it refers to is done
        /// elsewhere, if at all; this property only returns the text.
        /// </summary>
        public static string ThereIsAlreadyDataInCalendarForWorkerInThisPeriod => GetTranslation("thereisalreadydataincalendarforworkerinthisperiod");
        public static string FiscNumberingStartDate => GetTranslation("fiscnumberingstartdate");
        /// <summary>
        /// InvoiceConstantOne and InvoiceConstantTwo spell their numbers as words, so the keys are
        /// "invoiceconstantone" and "invoiceconstanttwo", not digit forms.
        /// </summary>
        public static string InvoiceConstantOne => GetTranslation("invoiceconstantone");
        public static string InvoiceConstantTwo => GetTranslation("invoiceconstanttwo");
        /// <summary>
        /// TaskComment, Respond, VerifierComment and RespondToVerifier are four separate keys.
        /// </summary>
        public static string TaskComment => GetTranslation("taskcomment");
        public static string Respond => GetTranslation("respond");
        public static string VerifierComment => GetTranslation("verifiercomment");
        public static string RespondToVerifier => GetTranslation("respondtoverifier");
        public static string WorkbookStartDate => GetTranslation("workbookstartdate");
        public static string DoYouAlsoWantToOpenPositionOnStartDate => GetTranslation("doyoualsowanttoopenpositiononstartdate");
        /// <summary>
        /// The four workplace-confirmation texts form two pairs. Each pair has a short form and a
        /// Description form, and the "AndRelief" pair differs from the plain pair by its key. All
        /// four must exist as entries for the dialog that uses both pairs to show text for each.
        /// </summary>
        public static string ConfirmTheEntryOfTheWorkplaceAndRelief => GetTranslation("confirmtheentryoftheworkplaceandrelief");
        public static string ConfirmTheEntryOfTheWorkplace => GetTranslation("confirmtheentryoftheworkplace");
        public static string ConfirmTheEntryOfTheWorkplaceAndReliefDescription => GetTranslation("confirmtheentryoftheworkplaceandreliefdescription");
        public static string ConfirmTheEntryOfTheWorkplaceDescription => GetTranslation("confirmtheentryoftheworkplacedescription");
        public static string StartDateWillBeWrittenJustInWorkBook => GetTranslation("startdatewillbewrittenjustinworkbook");
        /// <summary>
        /// SqlTrace and PersonalVehicle are stand-alone labels with no relation to the SqlFor group
        /// or to the vehicle labels earlier.
        /// </summary>
        public static string SqlTrace => GetTranslation("sqltrace");
        public static string PersonalVehicle => GetTranslation("personalvehicle");
        /// <summary>
        /// The education labels head the two numbered series below: school levels and professional
        /// competence levels.
        /// </summary>
        public static string EducationalAttainment => GetTranslation("educationalattainment");
        public static string School => GetTranslation("school");
        public static string LevelOfSchoolEducation => GetTranslation("levelofschooleducation");
        public static string LevelOfProfessionalEducation => GetTranslation("levelofprofessionaleducation");
        public static string TypeOfEducation => GetTranslation("typeofeducation");
        public static string FieldsOfEducation => GetTranslation("fieldsofeducation");
        /// <summary>
        /// SchoolEducation01 to SchoolEducation14 are fourteen properties whose keys keep two-digit
        /// zero padding. SchoolEducation01 reads "schooleducation01", while DisabilityType1 above
        /// reads "disabilitytype1", so the two series do not share a key shape.
        /// </summary>
        public static string SchoolEducation01 => GetTranslation("schooleducation01");
        public static string SchoolEducation02 => GetTranslation("schooleducation02");
        public static string SchoolEducation03 => GetTranslation("schooleducation03");
        public static string SchoolEducation04 => GetTranslation("schooleducation04");
        public static string SchoolEducation05 => GetTranslation("schooleducation05");
        public static string SchoolEducation06 => GetTranslation("schooleducation06");
        public static string SchoolEducation07 => GetTranslation("schooleducation07");
        public static string SchoolEducation08 => GetTranslation("schooleducation08");
        public static string SchoolEducation09 => GetTranslation("schooleducation09");
        public static string SchoolEducation10 => GetTranslation("schooleducation10");
        public static string SchoolEducation11 => GetTranslation("schooleducation11");
        public static string SchoolEducation12 => GetTranslation("schooleducation12");
        public static string SchoolEducation13 => GetTranslation("schooleducation13");
        public static string SchoolEducation14 => GetTranslation("schooleducation14");
        public static string LevelOfProfessionalCompetence => GetTranslation("levelofprofessionalcompetence");
        /// <summary>
        /// ProfessionalCompetence0 to ProfessionalCompetence6 are seven properties keyed
        /// "professionalcompetence0" to "professionalcompetence6". Like the disability codes, they
        /// start at 0 and use one digit with no padding.
        /// </summary>
        public static string ProfessionalCompetence0 => GetTranslation("professionalcompetence0");
        public static string ProfessionalCompetence1 => GetTranslation("professionalcompetence1");
        public static string ProfessionalCompetence2 => GetTranslation("professionalcompetence2");
        public static string ProfessionalCompetence3 => GetTranslation("professionalcompetence3");
        public static string ProfessionalCompetence4 => GetTranslation("professionalcompetence4");
        public static string ProfessionalCompetence5 => GetTranslation("professionalcompetence5");
        /// <summary>
        /// ProfessionalCompetence6 is the last member of the series and of this class body. Adding
        /// a level means adding another property with its own literal key, because the series is
        /// not generated from a range.
        /// </summary>
        public static string ProfessionalCompetence6 => GetTranslation("professionalcompetence6");
    }
}
}
