/*
 * Returns localized texts as read-only static properties of the nested Loc class. The keys cover
 * document connections, invoices and advance payments, fiscalization and lpfr communication,
 * evaluations and related screens. Each getter passes a fixed lower-case key to GetTranslation, a
 * member of the Localizer partial class, and returns its result unchanged. No state is held and no
 * value is cached here, so every read performs a fresh lookup, and the properties can be read in
 * any order. Localizer and Loc are both partial, so these members join those declared in other
 * files of the same classes, and each property name must be unique across all of those files.
 */
namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    public static partial class Loc
    {
        /// <summary>
        /// Each property below has the same shape: a get-only accessor that returns GetTranslation
        /// applied to a string literal. The literal is the property name in lower case, so
        /// OrderIdentsAreConnectedToPlan reads the key orderidentsareconnectedtoplan. A new entry
        /// that follows this pattern keeps its key predictable from its name.
        /// </summary>
        public static string OrderIdentsAreConnectedToPlan { get { return GetTranslation("orderidentsareconnectedtoplan"); } }

        /// <summary>
        /// GetTranslation receives the key literal, not the property name. Renaming this property
        /// leaves the lookup unchanged, while editing the literal makes the getter fetch a
        /// different entry.
        /// </summary>
        public static string OrderIdentsDispatchedDeleteNotPossible { get { return GetTranslation("orderidentsdispatcheddeletenotpossible"); } }

        /// <summary>
        /// No value is stored between reads. Two reads of this property in a row each call
        /// GetTranslation, so any change in what that method returns shows up on the next read.
        /// </summary>
        public static string DispatchListCreatedForOrderIdents { get { return GetTranslation("dispatchlistcreatedfororderidents"); } }

        /// <summary>
        /// The property only supplies text. Whatever condition leads to showing this message is
        /// decided by the code that reads it, not here.
        /// </summary>
        public static string InvoiceAlreadyConnectedToReversedAdvancedPayment { get { return GetTranslation("invoicealreadyconnectedtoreversedadvancedpayment"); } }

        /// <summary>
        /// Like every member in this class, this getter takes no arguments. Any document number or
        /// other detail a message should mention has to be combined with the returned text by the
        /// caller.
        /// </summary>
        public static string CannotDeleteOrChangeFiscalizedDocument { get { return GetTranslation("cannotdeleteorchangefiscalizeddocument"); } }

        public static string PriceRate { get { return GetTranslation("pricerate"); } }

        public static string ResultCouldNotBeLoaded { get { return GetTranslation("resultcouldnotbeloaded"); } }

        /// <summary>
        /// PleaseDelete returns a fragment with no placeholder. A sentence built from it and other
        /// properties gets its word order from the caller, not from this class.
        /// </summary>
        public static string PleaseDelete { get { return GetTranslation("pleasedelete"); } }

        /// <summary>
        /// The OpenListOf entries from here on each have their own key. Changing the text for one
        /// list leaves the labels of the other lists as they were.
        /// </summary>
        public static string OpenListOfInvoices { get { return GetTranslation("openlistofinvoices"); } }

        public static string OpenListOfOrders { get { return GetTranslation("openlistoforders"); } }

        public static string OpenListOfBuyesOrders { get { return GetTranslation("openlistofbuyesorders"); } }

        /// <summary>
        /// Issued and receiving advance payments use separate keys here and again in the ListOf
        /// entries below. The Open variant and the plain variant of each are also distinct lookups.
        /// </summary>
        public static string OpenListOfIssuedAdvancedPayments { get { return GetTranslation("openlistofissuedadvancedpayments"); } }

        public static string OpenListOfRecievingAdvancedPayments { get { return GetTranslation("openlistofrecievingadvancedpayments"); } }

        public static string OpenListOfTransfers { get { return GetTranslation("openlistoftransfers"); } }

        public static string OpenListOfInventory { get { return GetTranslation("openlistofinventory"); } }

        public static string OpenListOfPriceChange { get { return GetTranslation("openlistofpricechange"); } }

        public static string ListOfIssuedAdvancedPayments { get { return GetTranslation("listofissuedadvancedpayments"); } }

        public static string ListOfRecievingAdvancedPayments { get { return GetTranslation("listofrecievingadvancedpayments"); } }

        /// <summary>
        /// Character, PleaseEnter and OrMoreCharacters carry no placeholder argument. Any count
        /// shown together with them has to be inserted by the caller between the returned
        /// fragments.
        /// </summary>
        public static string Character { get { return GetTranslation("character"); } }

        public static string PleaseEnter { get { return GetTranslation("pleaseenter"); } }

        public static string OrMoreCharacters { get { return GetTranslation("ormorecharacters"); } }

        /// <summary>
        /// LoadingMoreResults, YouCanOnlySelect and Searching are returned exactly as
        /// GetTranslation gives them; the getters apply no formatting or trimming.
        /// </summary>
        public static string LoadingMoreResults { get { return GetTranslation("loadingmoreresults"); } }

        public static string YouCanOnlySelect { get { return GetTranslation("youcanonlyselect"); } }

        public static string Searching { get { return GetTranslation("searching"); } }

        public static string InvoiceSubjectChanged { get { return GetTranslation("invoicesubjectchanged"); } }

        /// <summary>
        /// ReceiptSum, DisbursementSum and ReceiptDisbursementSum are three distinct keys. The
        /// combined label is not built from the two single ones, so it needs its own translation
        /// entry.
        /// </summary>
        public static string ReceiptSum { get { return GetTranslation("receiptsum"); } }

        public static string DisbursementSum { get { return GetTranslation("disbursementsum"); } }

        public static string ReceiptDisbursementSum { get { return GetTranslation("receiptdisbursementsum"); } }

        /// <summary>
        /// AddOrDeleteWorkCommitment and AddOrDeleteAbsence are separate lookups even though their
        /// names share a form. Editing one key leaves the other unaffected.
        /// </summary>
        public static string AddOrDeleteWorkCommitment { get { return GetTranslation("addordeleteworkcommitment"); } }

        public static string AddOrDeleteAbsence { get { return GetTranslation("addordeleteabsence"); } }

        /// <summary>
        /// AbsenceStart and AbsenceEnd form a pair of labels with independent keys. Both need
        /// matching entries for a form that shows the two together to read consistently.
        /// </summary>
        public static string AbsenceStart { get { return GetTranslation("absencestart"); } }

        public static string AbsenceEnd { get { return GetTranslation("absenceend"); } }

        /// <summary>
        /// The three Paas properties each read their own key. Nothing in them reads a version, a
        /// locale or an address, only the label text.
        /// </summary>
        public static string PaasVersion { get { return GetTranslation("paasversion"); } }

        public static string PaasLocalization { get { return GetTranslation("paaslocalization"); } }

        public static string PaasIP { get { return GetTranslation("paasip"); } }

        /// <summary>
        /// Validation messages from here through TimeEndCannotBeEmpty are plain texts. The checks
        /// that raise them are made by the callers, not inside these getters.
        /// </summary>
        public static string DocTypeNoFiscPaymentMethodCashError { get { return GetTranslation("doctypenofiscpaymentmethodcasherror"); } }

        /// <summary>
        /// DateStartGreaterThanDateEnd only names the condition in its text; no dates are compared
        /// here.
        /// </summary>
        public static string DateStartGreaterThanDateEnd { get { return GetTranslation("datestartgreaterthandateend"); } }

        public static string TimeStartCannotBeEmpty { get { return GetTranslation("timestartcannotbeempty"); } }

        public static string TimeEndCannotBeEmpty { get { return GetTranslation("timeendcannotbeempty"); } }

        /// <summary>
        /// FiscalizeUnconfirmedDocument is looked up like any label. Reading it has no effect on
        /// any document.
        /// </summary>
        public static string FiscalizeUnconfirmedDocument { get { return GetTranslation("fiscalizeunconfirmeddocument"); } }

        public static string OpenTravelOrdersList { get { return GetTranslation("opentravelorderslist"); } }

        public static string ShowHideColumns { get { return GetTranslation("showhidecolumns"); } }

        public static string OpenReceiptsExpendituresList { get { return GetTranslation("openreceiptsexpenditureslist"); } }

        /// <summary>
        /// ContinueAndDeleteBPBI and ContinueAndDeleteBPBIText are a pair with separate keys.
        /// Changing one entry does not change the other, so both must be edited to keep them in
        /// step.
        /// </summary>
        public static string ContinueAndDeleteBPBI { get { return GetTranslation("continueanddeletebpbi"); } }

        public static string ContinueAndDeleteBPBIText { get { return GetTranslation("continueanddeletebpbitext"); } }

        /// <summary>
        /// VATDate keeps the whole upper-case prefix in lower case in its key, giving vatdate, as
        /// with the other all-capital names in this class.
        /// </summary>
        public static string VATDate { get { return GetTranslation("vatdate"); } }

        public static string TaxDescription { get { return GetTranslation("taxdescription"); } }

        /// <summary>
        /// The four RegNum messages each have their own key. A caller reports which check failed by
        /// choosing one of these properties.
        /// </summary>
        public static string RegNumLengthIncorrectError { get { return GetTranslation("regnumlengthincorrecterror"); } }

        public static string RegNumOnlyNumbersError { get { return GetTranslation("regnumonlynumberserror"); } }

        public static string RegNumControlNumError { get { return GetTranslation("regnumcontrolnumerror"); } }

        public static string RegNumDateError { get { return GetTranslation("regnumdateerror"); } }

        /// <summary>
        /// This getter and the next two are spread over several lines, but they behave exactly like
        /// the one-line properties: one GetTranslation call with a fixed key.
        /// </summary>
        public static string InventoryIsConfirmedCannotDelete
        {
            get { return GetTranslation("inventoryisconfirmedcannotdelete"); }
        }

        /// <summary>
        /// Long names produce equally long keys, because the key is the full name in lower case,
        /// here theintangibleperiodisalreadyoveryoucantchangeanymore.
        /// </summary>
        public static string TheIntangiblePeriodIsAlreadyOverYouCantChangeAnymore
        {
            get { return GetTranslation("theintangibleperiodisalreadyoveryoucantchangeanymore"); }
        }

        /// <summary>
        /// TaxPeriodIsClosed returns message text only; the getter does not look at any period.
        /// </summary>
        public static string TaxPeriodIsClosed
        {
            get { return GetTranslation("taxperiodisclosed"); }
        }

        /// <summary>
        /// The return to the one-line layout here has no effect on behaviour; every property in the
        /// class is a plain get-only lookup.
        /// </summary>
        public static string InventoryHasExcessOrMissingDocumentCannotChangeStatus { get { return GetTranslation("inventoryhasexcessormissingdocumentcannotchangestatus"); } }

        /// <summary>
        /// Exchanged and Failed are short status words with independent keys, so each language can
        /// phrase them separately.
        /// </summary>
        public static string Exchanged { get { return GetTranslation("exchanged"); } }

        public static string Failed { get { return GetTranslation("failed"); } }

        public static string SubjectCode { get { return GetTranslation("subjectcode"); } }

        /// <summary>
        /// The digits are part of both the name and the key, so each of PoIrisTitle1 to
        /// PoIrisTitle3 is a separate entry. Nothing here indexes them, so picking a title by
        /// number needs an explicit mapping in the calling code.
        /// </summary>
        public static string PoIrisTitle1 { get { return GetTranslation("poiristitle1"); } }

        public static string PoIrisTitle2 { get { return GetTranslation("poiristitle2"); } }

        public static string PoIrisTitle3 { get { return GetTranslation("poiristitle3"); } }

        /// <summary>
        /// The PoIris entries come in pairs of a text and a Desc text, each with its own key. A
        /// missing Desc entry affects only that property.
        /// </summary>
        public static string PoIrisSubjectEditTitle { get { return GetTranslation("poirissubjectedittitle"); } }

        public static string PoIrisSubjectEditTitleDesc { get { return GetTranslation("poirissubjectedittitledesc"); } }

        public static string PoIrisCancel { get { return GetTranslation("poiriscancel"); } }

        public static string PoIrisCancelDesc { get { return GetTranslation("poiriscanceldesc"); } }

        public static string PoIrisHelp { get { return GetTranslation("poirishelp"); } }

        public static string PoIrisHelpDesc { get { return GetTranslation("poirishelpdesc"); } }

        /// <summary>
        /// CancelType and the five properties after it share the CancelType prefix in both name and
        /// key. Adding another option needs a new property and a new key; none is derived from the
        /// others.
        /// </summary>
        public static string CancelType { get { return GetTranslation("canceltype"); } }

        public static string CancelTypeCorrective { get { return GetTranslation("canceltypecorrective"); } }

        public static string CancelTypeErrorCorrective { get { return GetTranslation("canceltypeerrorcorrective"); } }

        public static string CancelTypeDebit { get { return GetTranslation("canceltypedebit"); } }

        public static string CancelTypeCredit { get { return GetTranslation("canceltypecredit"); } }

        public static string CancelTypeCorrectiveUncollectable { get { return GetTranslation("canceltypecorrectiveuncollectable"); } }

        public static string TaskHistory { get { return GetTranslation("taskhistory"); } }

        public static string List { get { return GetTranslation("list"); } }

        /// <summary>
        /// ConnectionKey through ConfirmDeleteConnection are separate labels for connection
        /// actions. Reading them changes no connection state.
        /// </summary>
        public static string ConnectionKey { get { return GetTranslation("connectionkey"); } }

        public static string ConnectDocument { get { return GetTranslation("connectdocument"); } }

        public static string AddConnection { get { return GetTranslation("addconnection"); } }

        public static string ConfirmDeleteConnection { get { return GetTranslation("confirmdeleteconnection"); } }

        public static string OrderAlreadyTransferredToDispatchListCannotChangeStatus { get { return GetTranslation("orderalreadytransferredtodispatchlistcannotchangestatus"); } }

        public static string PriceForEvaluation { get { return GetTranslation("priceforevaluation"); } }

        /// <summary>
        /// WholesalePrice1Short to WholesalePrice3Short differ only by a digit that is kept in the
        /// key. Each is fetched on its own; no loop or index selects among them.
        /// </summary>
        public static string WholesalePrice1Short { get { return GetTranslation("wholesaleprice1short"); } }

        public static string WholesalePrice2Short { get { return GetTranslation("wholesaleprice2short"); } }

        public static string WholesalePrice3Short { get { return GetTranslation("wholesaleprice3short"); } }

        public static string PriceType { get { return GetTranslation("pricetype"); } }

        /// <summary>
        /// CloseAdvancePayment and ForClosing are independent entries. A screen that shows them
        /// side by side depends on both keys having translations.
        /// </summary>
        public static string CloseAdvancePayment { get { return GetTranslation("closeadvancepayment"); } }

        public static string ForClosing { get { return GetTranslation("forclosing"); } }

        /// <summary>
        /// This message states a limit in words only; the getter compares no amounts.
        /// </summary>
        public static string PriceForClosingExceedsAdvancePaymentTotalPrice { get { return GetTranslation("priceforclosingexceedsadvancepaymenttotalprice"); } }

        public static string CreatedCancelAdvancePaymentsNumbers { get { return GetTranslation("createdcanceladvancepaymentsnumbers"); } }

        /// <summary>
        /// The WayOfSale entries keep their letters and digits verbatim in the lower-case key, so
        /// WayOfSaleR1 reads wayofsaler1 and WayOfSaleBuyerR1 reads wayofsalebuyerr1.
        /// </summary>
        public static string WayOfSaleDiplomaticConsulate { get { return GetTranslation("wayofsalediplomaticconsulate"); } }

        public static string WayOfSaleR1 { get { return GetTranslation("wayofsaler1"); } }

        public static string WayOfSaleR2 { get { return GetTranslation("wayofsaler2"); } }

        public static string WayOfSaleBuyerR1 { get { return GetTranslation("wayofsalebuyerr1"); } }

        public static string DifferentOperaters { get { return GetTranslation("differentoperaters"); } }

        public static string DifferentOperatersTaxingfailed { get { return GetTranslation("differentoperaterstaxingfailed"); } }

        /// <summary>
        /// The digit inside this name also appears in the key, so the key is
        /// inoicepositionquantityorprice0warning, spelled exactly as the property.
        /// </summary>
        public static string InoicePositionQuantityOrPrice0Warning { get { return GetTranslation("inoicepositionquantityorprice0warning"); } }

        public static string Correction { get { return GetTranslation("correction"); } }

        public static string CorrectionInvoice { get { return GetTranslation("correctioninvoice"); } }

        public static string AdditionalDiscount { get { return GetTranslation("additionaldiscount"); } }

        public static string CompanyCarAlreadyInUse { get { return GetTranslation("companycaralreadyinuse"); } }

        public static string ForSelectedPeriodVehicleAlreadyInUse { get { return GetTranslation("forselectedperiodvehiclealreadyinuse"); } }

        public static string ChooseCompanyVehicleThatIsNotYetInUse { get { return GetTranslation("choosecompanyvehiclethatisnotyetinuse"); } }

        public static string ChooseCompanyVehicleThatIsNotYetInUseIfCompanion { get { return GetTranslation("choosecompanyvehiclethatisnotyetinuseifcompanion"); } }

        /// <summary>
        /// Although its name ends in HelpUrl, the value is fetched through GetTranslation like any
        /// label. It can therefore differ per language, just as the message texts do.
        /// </summary>
        public static string CompanyCarAlreadyInUseHelpUrl { get { return GetTranslation("companycaralreadyinusehelpurl"); } }

        public static string DateMustBeSelected { get { return GetTranslation("datemustbeselected"); } }

        public static string DocTypeMustBeSelected { get { return GetTranslation("doctypemustbeselected"); } }

        public static string CheckPositionPriceAndQuantity { get { return GetTranslation("checkpositionpriceandquantity"); } }

        /// <summary>
        /// ClickOrDragAndDropFile is only the prompt text; this class handles no files.
        /// </summary>
        public static string ClickOrDragAndDropFile { get { return GetTranslation("clickordraganddropfile"); } }

        public static string Subvention { get { return GetTranslation("subvention"); } }

        public static string CorrectionType { get { return GetTranslation("correctiontype"); } }

        public static string CostDrvIsRequired { get { return GetTranslation("costdrvisrequired"); } }

        public static string Marked { get { return GetTranslation("marked"); } }

        public static string DeleteWholeDocument { get { return GetTranslation("deletewholedocument"); } }

        public static string TaxExempt { get { return GetTranslation("taxexempt"); } }

        public static string SubjTaxPayer { get { return GetTranslation("subjtaxpayer"); } }

        public static string FieldDoesNotExist { get { return GetTranslation("fielddoesnotexist"); } }

        /// <summary>
        /// FieldDoesNotExist and FieldRequiredForCreatingKey take no field name. The caller adds
        /// whichever field is meant.
        /// </summary>
        public static string FieldRequiredForCreatingKey { get { return GetTranslation("fieldrequiredforcreatingkey"); } }

        public static string CostCarrierFull { get { return GetTranslation("costcarrierfull"); } }

        public static string TravelPurpose { get { return GetTranslation("travelpurpose"); } }

        public static string MustEnterDepartment { get { return GetTranslation("mustenterdepartment"); } }

        public static string SubjectHasSameRegNumber { get { return GetTranslation("subjecthassameregnumber"); } }

        /// <summary>
        /// SubjectHasSameRegNumber and this message are different keys. A caller may use either
        /// without one falling back to the other.
        /// </summary>
        public static string SubjectWithRegNoAlreadyExistNoDupplicateAllowed { get { return GetTranslation("subjectwithregnoalreadyexistnodupplicateallowed"); } }

        public static string CostTypes { get { return GetTranslation("costtypes"); } }

        public static string FileNotAllowed { get { return GetTranslation("filenotallowed"); } }

        public static string CannotCancelDocumentBeforeFiscalize { get { return GetTranslation("cannotcanceldocumentbeforefiscalize"); } }

        public static string Archive { get { return GetTranslation("archive"); } }

        public static string OpenSettings { get { return GetTranslation("opensettings"); } }

        public static string OpenSettingsDocType { get { return GetTranslation("opensettingsdoctype"); } }

        public static string IncorrectDocTypeSettings { get { return GetTranslation("incorrectdoctypesettings"); } }

        public static string ChangeSettingsForDocTypeDmsAndClassification { get { return GetTranslation("changesettingsfordoctypedmsandclassification"); } }

        public static string DocumentNotCreatedSelectAdvancePaymentForClosure { get { return GetTranslation("documentnotcreatedselectadvancepaymentforclosure"); } }

        public static string PrimaryKeyExists { get { return GetTranslation("primarykeyexists"); } }

        /// <summary>
        /// This is another help entry resolved through GetTranslation. Its key is the property name
        /// in lower case, spelled exactly as the name is.
        /// </summary>
        public static string DocTypeHelpUlr { get { return GetTranslation("doctypehelpulr"); } }

        /// <summary>
        /// The trailing digit belongs to the name and the key, giving payordercreateerror0. No
        /// numbered companion entries are read by this getter.
        /// </summary>
        public static string PayOrderCreateError0 { get { return GetTranslation("payordercreateerror0"); } }

        public static string ClientSignature { get { return GetTranslation("clientsignature"); } }

        public static string Signature { get { return GetTranslation("signature"); } }

        public static string SignAgain { get { return GetTranslation("signagain"); } }

        /// <summary>
        /// ConnectDocuments through ConnectedDocument are the labels of the document-connection
        /// screens. Each is one independent lookup, so the order they are read in does not matter.
        /// </summary>
        public static string ConnectDocuments { get { return GetTranslation("connectdocuments"); } }

        public static string ConnectDocumentWizard { get { return GetTranslation("connectdocumentwizard"); } }

        public static string ConnectDocumentItems { get { return GetTranslation("connectdocumentitems"); } }

        public static string ConnectDocumentHead { get { return GetTranslation("connectdocumenthead"); } }

        public static string SameItemsOnly { get { return GetTranslation("sameitemsonly"); } }

        public static string Connect { get { return GetTranslation("connect"); } }

        public static string ConnectDocumentsWith { get { return GetTranslation("connectdocumentswith"); } }

        public static string ConnectionType { get { return GetTranslation("connectiontype"); } }

        public static string SelectedDocument { get { return GetTranslation("selecteddocument"); } }

        public static string ConnectedDocument { get { return GetTranslation("connecteddocument"); } }

        public static string OperationFinished { get { return GetTranslation("operationfinished"); } }

        /// <summary>
        /// This message only describes what happens to the price; the getter itself changes no
        /// price.
        /// </summary>
        public static string PriceForEvaluationOnConnectedDocumentWillBeFixed { get { return GetTranslation("priceforevaluationonconnecteddocumentwillbefixed"); } }

        public static string DocumentHasAdvancePaymentCancel { get { return GetTranslation("documenthasadvancepaymentcancel"); } }

        /// <summary>
        /// The digits are kept verbatim in both name and key, here
        /// iris1006888documenthasadvancepaymentcancel. They have no role inside this getter beyond
        /// forming the key.
        /// </summary>
        public static string IRIS1006888DocumentHasAdvancePaymentCancel { get { return GetTranslation("iris1006888documenthasadvancepaymentcancel"); } }

        public static string CancelConnectionWithOriginalDocument { get { return GetTranslation("cancelconnectionwithoriginaldocument"); } }

        public static string AdvancePaymentCancelConnectionWithOriginalDocument { get { return GetTranslation("advancepaymentcancelconnectionwithoriginaldocument"); } }

        /// <summary>
        /// The VAT_CL entries keep the underscore in the key and lower-case only the letters, so
        /// VAT_CL3 reads vat_cl3. Their numbers are not contiguous and nothing iterates over them,
        /// so each one is referenced by name.
        /// </summary>
        public static string VAT_CL3 { get { return GetTranslation("vat_cl3"); } }

        public static string VAT_CL14 { get { return GetTranslation("vat_cl14"); } }

        public static string VAT_CL15 { get { return GetTranslation("vat_cl15"); } }

        public static string VAT_CL17 { get { return GetTranslation("vat_cl17"); } }

        public static string VAT_CL20 { get { return GetTranslation("vat_cl20"); } }

        public static string VAT_CL26 { get { return GetTranslation("vat_cl26"); } }

        public static string VAT_CL27 { get { return GetTranslation("vat_cl27"); } }

        public static string VAT_CL28 { get { return GetTranslation("vat_cl28"); } }

        public static string VAT_CL29 { get { return GetTranslation("vat_cl29"); } }

        public static string VAT_CL30 { get { return GetTranslation("vat_cl30"); } }

        public static string VAT_CL44 { get { return GetTranslation("vat_cl44"); } }

        /// <summary>
        /// ExemptFromVAT and TaxExempt above are separate keys, so their texts can differ.
        /// </summary>
        public static string ExemptFromVAT { get { return GetTranslation("exemptfromvat"); } }

        /// <summary>
        /// As with the other IRIS entries, the digits stay in the key, giving
        /// iris4688subjectwayofsalechanged.
        /// </summary>
        public static string IRIS4688SubjectWayOfSaleChanged { get { return GetTranslation("iris4688subjectwayofsalechanged"); } }

        public static string WayOfSaleChangeMayAffectTheCorrectnessOfVatPrefix { get { return GetTranslation("wayofsalechangemayaffectthecorrectnessofvatprefix"); } }

        /// <summary>
        /// ChangePrefix, AlsoChangeVatPrefix, KeepPrefix and KeepVatPrefix are four separate
        /// lookups. Short and long forms of the same choice are translated independently.
        /// </summary>
        public static string ChangePrefix { get { return GetTranslation("changeprefix"); } }

        public static string AlsoChangeVatPrefix { get { return GetTranslation("alsochangevatprefix"); } }

        public static string KeepPrefix { get { return GetTranslation("keepprefix"); } }

        public static string KeepVatPrefix { get { return GetTranslation("keepvatprefix"); } }

        public static string ChangeDepartmentOnAllIdents { get { return GetTranslation("changedepartmentonallidents"); } }

        public static string PriceWithRebate { get { return GetTranslation("pricewithrebate"); } }

        public static string DepartmentIsRequired { get { return GetTranslation("departmentisrequired"); } }

        public static string PriceDifferenceCalculation { get { return GetTranslation("pricedifferencecalculation"); } }

        /// <summary>
        /// CompensationAllowanceNumber through ValidTo are field labels with one key each. Reading
        /// them touches no contract data.
        /// </summary>
        public static string CompensationAllowanceNumber { get { return GetTranslation("compensationallowancenumber"); } }

        public static string LumpSumContracts { get { return GetTranslation("lumpsumcontracts"); } }

        public static string SerialNumberShort { get { return GetTranslation("serialnumbershort"); } }

        public static string ContractNumber { get { return GetTranslation("contractnumber"); } }

        public static string ValidFrom { get { return GetTranslation("validfrom"); } }

        public static string ValidTo { get { return GetTranslation("validto"); } }

        /// <summary>
        /// Server, FiscalServer and TaxServer are labels only; no connection or address is read
        /// here.
        /// </summary>
        public static string Server { get { return GetTranslation("server"); } }

        public static string FiscalServer { get { return GetTranslation("fiscalserver"); } }

        public static string TaxServer { get { return GetTranslation("taxserver"); } }

        /// <summary>
        /// Although named like a flag, IsLPFR returns a string from GetTranslation, not a bool, so
        /// it serves as a label and not as a setting.
        /// </summary>
        public static string IsLPFR { get { return GetTranslation("islpfr"); } }

        /// <summary>
        /// These properties start with a lower-case letter, unlike most in this class, and their
        /// keys keep the digits, so lpfrError2100 reads lpfrerror2100. There is no lookup by code,
        /// so turning a numeric code into one of these needs an explicit mapping by the caller.
        /// lpfrGeneralError is its own separate entry.
        /// </summary>
        public static string lpfrError2100 { get { return GetTranslation("lpfrerror2100"); } }

        public static string lpfrError2110 { get { return GetTranslation("lpfrerror2110"); } }

        public static string lpfrError1300 { get { return GetTranslation("lpfrerror1300"); } }

        public static string lpfrError2220 { get { return GetTranslation("lpfrerror2220"); } }

        public static string lpfrError2400 { get { return GetTranslation("lpfrerror2400"); } }

        public static string lpfrGeneralError { get { return GetTranslation("lpfrgeneralerror"); } }

        /// <summary>
        /// The lpfr and pfr communication messages that follow are plain texts. They report nothing
        /// themselves, and reading them starts no communication.
        /// </summary>
        public static string CommunicationWithLpfr { get { return GetTranslation("communicationwithlpfr"); } }

        public static string ErrorCommunicationWithLpfr { get { return GetTranslation("errorcommunicationwithlpfr"); } }

        public static string CommunicationWithLpfrSuccessful { get { return GetTranslation("communicationwithlpfrsuccessful"); } }

        public static string PinCorrectCommunicationWithLpfrSuccessful { get { return GetTranslation("pincorrectcommunicationwithlpfrsuccessful"); } }

        public static string ErrorCommunicationWithPfr { get { return GetTranslation("errorcommunicationwithpfr"); } }

        public static string CommunicationWithPfrSuccessful { get { return GetTranslation("communicationwithpfrsuccessful"); } }

        /// <summary>
        /// ClickToCorrectAction and the two instruction texts are independent entries. A screen
        /// combining them relies on all three keys being present.
        /// </summary>
        public static string ClickToCorrectAction { get { return GetTranslation("clicktocorrectaction"); } }

        public static string LpfrCommunicationInstruction { get { return GetTranslation("lpfrcommunicationinstruction"); } }

        public static string LpfrCommunicationErrorInstruction { get { return GetTranslation("lpfrcommunicationerrorinstruction"); } }

        public static string CheckConnectionServer { get { return GetTranslation("checkconnectionserver"); } }

        public static string ContractAlreadyExistsForSelectedPeriod { get { return GetTranslation("contractalreadyexistsforselectedperiod"); } }

        /// <summary>
        /// MovePosting, MovePostingNotConfirmed, MovePostingSuccess and MovePostingFailed use four
        /// separate keys. A caller picks one by outcome; none is derived from another.
        /// </summary>
        public static string MovePosting { get { return GetTranslation("moveposting"); } }

        public static string MovePostingNotConfirmed { get { return GetTranslation("movepostingnotconfirmed"); } }

        public static string CorrectFiscalInvoice { get { return GetTranslation("correctfiscalinvoice"); } }

        public static string CancelDocumentType { get { return GetTranslation("canceldocumenttype"); } }

        public static string CreateOnDocumentType { get { return GetTranslation("createondocumenttype"); } }

        public static string CorrectExistingInvoice { get { return GetTranslation("correctexistinginvoice"); } }

        public static string Correct { get { return GetTranslation("correct"); } }

        public static string DownloadStatistics { get { return GetTranslation("downloadstatistics"); } }

        public static string Fix { get { return GetTranslation("fix"); } }

        public static string MarkInvoiceAsErrorCorrective { get { return GetTranslation("markinvoiceaserrorcorrective"); } }

        /// <summary>
        /// KeyTo is declared before KeyFrom, but declaration order has no effect, because every
        /// property is an independent lookup.
        /// </summary>
        public static string KeyTo { get { return GetTranslation("keyto"); } }

        public static string KeyFrom { get { return GetTranslation("keyfrom"); } }

        public static string DocumentDoesntHaveJIKRCannotCorrectInvoice { get { return GetTranslation("documentdoesnthavejikrcannotcorrectinvoice"); } }

        /// <summary>
        /// Like every other member, this three-letter name is looked up by its lower-case form,
        /// enu.
        /// </summary>
        public static string ENU { get { return GetTranslation("enu"); } }

        public static string CancelDocumentAlreadyExistsCorrectionNotPossible { get { return GetTranslation("canceldocumentalreadyexistscorrectionnotpossible"); } }

        public static string MovePostingSuccess { get { return GetTranslation("movepostingsuccess"); } }

        public static string MovePostingFailed { get { return GetTranslation("movepostingfailed"); } }

        public static string TradeRecords { get { return GetTranslation("traderecords"); } }

        public static string InvoiceIdentNegativeQuantityWarning { get { return GetTranslation("invoiceidentnegativequantitywarning"); } }

        public static string DoYouWantToOpenConnectDocumentWizard { get { return GetTranslation("doyouwanttoopenconnectdocumentwizard"); } }

        /// <summary>
        /// The TransItems entries keep their suffixes verbatim in the keys, so TransItemsKnjizbe
        /// reads transitemsknjizbe.
        /// </summary>
        public static string TransItemsKnjizbe { get { return GetTranslation("transitemsknjizbe"); } }

        public static string TransItemsTemeljnica { get { return GetTranslation("transitemstemeljnica"); } }

        public static string TransItemsBreme { get { return GetTranslation("transitemsbreme"); } }

        public static string TransItemsDobro { get { return GetTranslation("transitemsdobro"); } }

        /// <summary>
        /// SDCTime, SDCInvoiceNumber and SDCShort lower-case the whole prefix, giving keys such as
        /// sdctime.
        /// </summary>
        public static string SDCTime { get { return GetTranslation("sdctime"); } }

        public static string SDCInvoiceNumber { get { return GetTranslation("sdcinvoicenumber"); } }

        public static string SDCShort { get { return GetTranslation("sdcshort"); } }

        public static string InvoiceCounter { get { return GetTranslation("invoicecounter"); } }

        public static string VATValue { get { return GetTranslation("vatvalue"); } }

        public static string TotalVAT { get { return GetTranslation("totalvat"); } }

        public static string CostCarrierBuyer { get { return GetTranslation("costcarrierbuyer"); } }

        /// <summary>
        /// InvoiceType and the invoice kind labels after it are separate keys. A selector listing
        /// the kinds has to read each property by name, since none is built from another.
        /// </summary>
        public static string InvoiceType { get { return GetTranslation("invoicetype"); } }

        public static string NormalInvoice { get { return GetTranslation("normalinvoice"); } }

        public static string NormalCancel { get { return GetTranslation("normalcancel"); } }

        public static string AdvancePaymentInvoice { get { return GetTranslation("advancepaymentinvoice"); } }

        public static string AdvancePaymentCancelInvoice { get { return GetTranslation("advancepaymentcancelinvoice"); } }

        public static string InvoiceCancelCopy { get { return GetTranslation("invoicecancelcopy"); } }

        public static string ProformaInvoice { get { return GetTranslation("proformainvoice"); } }

        public static string ProformaCancelInvoice { get { return GetTranslation("proformacancelinvoice"); } }

        public static string TestInvoice { get { return GetTranslation("testinvoice"); } }

        public static string TestCancelInvoice { get { return GetTranslation("testcancelinvoice"); } }

        public static string PayOrderCreateInvalidDocType { get { return GetTranslation("payordercreateinvaliddoctype"); } }

        public static string OutsItemsNonDue { get { return GetTranslation("outsitemsnondue"); } }

        public static string DeliveredOn { get { return GetTranslation("deliveredon"); } }

        /// <summary>
        /// The evaluation labels from here through EvaluationPercent are fixed texts. The getters
        /// compute no grades, weights or points.
        /// </summary>
        public static string Evaluation { get { return GetTranslation("evaluation"); } }

        public static string Months { get { return GetTranslation("months"); } }

        public static string Appraiser { get { return GetTranslation("appraiser"); } }

        public static string EvaluationPeriod { get { return GetTranslation("evaluationperiod"); } }

        public static string Evaluated { get { return GetTranslation("evaluated"); } }

        public static string InWork { get { return GetTranslation("inwork"); } }

        public static string Grade { get { return GetTranslation("grade"); } }

        public static string Appraise { get { return GetTranslation("appraise"); } }

        /// <summary>
        /// The criteria texts, such as ProfessionalismAtWork and WorkEfficiency, are unordered as
        /// far as this class goes. Any order shown to the user comes from the caller.
        /// </summary>
        public static string ProfessionalismAtWork { get { return GetTranslation("professionalismatwork"); } }

        public static string WorkEfficiency { get { return GetTranslation("workefficiency"); } }

        public static string CorrectApplicationOfRegulations { get { return GetTranslation("correctapplicationofregulations"); } }

        public static string CompletedSeveralTasks { get { return GetTranslation("completedseveraltasks"); } }

        public static string MeetingDeadlines { get { return GetTranslation("meetingdeadlines"); } }

        public static string QualityOfWorkPerformed { get { return GetTranslation("qualityofworkperformed"); } }

        public static string FrequencyOfErrors { get { return GetTranslation("frequencyoferrors"); } }

        public static string TimelyWorkDone { get { return GetTranslation("timelyworkdone"); } }

        public static string CostsOfFundsSpent { get { return GetTranslation("costsoffundsspent"); } }

        public static string FrequencyWorksLate { get { return GetTranslation("frequencyworkslate"); } }

        public static string Bugshare { get { return GetTranslation("bugshare"); } }

        public static string Weight { get { return GetTranslation("weight"); } }

        public static string Points { get { return GetTranslation("points"); } }

        public static string NoteFromAppraiser { get { return GetTranslation("notefromappraiser"); } }

        public static string EvaluationPeriodicals { get { return GetTranslation("evaluationperiodicals"); } }

        public static string EvaluationDescription { get { return GetTranslation("evaluationdescription"); } }

        public static string EvaluationPercent { get { return GetTranslation("evaluationpercent"); } }

        /// <summary>
        /// WorkPlaceFiscaliteRequiredWorkplace is looked up with a key spelled exactly as the name,
        /// in lower case.
        /// </summary>
        public static string WorkPlaceFiscaliteRequiredWorkplace { get { return GetTranslation("workplacefiscaliterequiredworkplace"); } }

        public static string WorkerDoesNotHaveEvaluations { get { return GetTranslation("workerdoesnothaveevaluations"); } }

        public static string NoCertificatePleaseImport { get { return GetTranslation("nocertificatepleaseimport"); } }

        /// <summary>
        /// The two ConnectionNotPossible messages separate the no-position case from the
        /// no-document case by key. The caller decides which one applies.
        /// </summary>
        public static string ConnectionNotPossibleNoPositionSelected { get { return GetTranslation("connectionnotpossiblenopositionselected"); } }

        public static string ConnectionNotPossibleNoDocumentSelected { get { return GetTranslation("connectionnotpossiblenodocumentselected"); } }

        /// <summary>
        /// WithoutFiscalization, TestEnvironment and ProductionEnvironment are display labels only;
        /// reading them does not select an environment.
        /// </summary>
        public static string WithoutFiscalization { get { return GetTranslation("withoutfiscalization"); } }

        public static string TestEnvironment { get { return GetTranslation("testenvironment"); } }

        public static string ProductionEnvironment { get { return GetTranslation("productionenvironment"); } }

        public static string ESIRVersion { get { return GetTranslation("esirversion"); } }

        public static string FiscalizationType { get { return GetTranslation("fiscalizationtype"); } }

        public static string FiscalizationStartDate { get { return GetTranslation("fiscalizationstartdate"); } }

        public static string OldFiscalizationName { get { return GetTranslation("oldfiscalizationname"); } }

        public static string NewFiscalizationName { get { return GetTranslation("newfiscalizationname"); } }

        /// <summary>
        /// FiscalizationName is the last member of Loc. OldFiscalizationName, NewFiscalizationName
        /// and this one are three independent keys.
        /// </summary>
        public static string FiscalizationName { get { return GetTranslation("fiscalizationname"); } }
    }
}
}
