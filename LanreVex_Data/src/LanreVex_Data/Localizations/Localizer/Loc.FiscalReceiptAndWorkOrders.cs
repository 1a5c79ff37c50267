
/*
 * Exposes a long set of user-facing texts as static read-only string properties on the nested Loc
 * class, so callers write Loc.EnterPin instead of passing a key string around. Every property has
 * only a getter, and every getter does one thing: it passes a fixed lowercase key to
 * GetTranslation and returns that call's result unchanged. In each case the key is the property's
 * own name lowercased, with underscores and digits kept, so ReferenceDocCancellation looks up
 * "referencedoccancellation". This part of the class holds no field, cache or shared state, and
 * needs no call order; every read makes a fresh lookup.
 */
namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    public static partial class Loc
    {
        /// <summary>
        /// These first entries differ from the later ones only by their place in the file. Each
        /// getter names its own key, so grouping and order within the class have no effect on what
        /// is looked up.
        /// </summary>
        public static string UpdateTaxRates { get { return GetTranslation("updatetaxrates"); } }
        public static string TaxRatesUpdateSuccessful { get { return GetTranslation("taxratesupdatesuccessful"); } }
        public static string TaxRatesLastUpdate { get { return GetTranslation("taxrateslastupdate"); } }
        public static string BuyerChangedGetIdentPrices { get { return GetTranslation("buyerchangedgetidentprices"); } }
        public static string PriceChangeWizard { get { return GetTranslation("pricechangewizard"); } }

        /// <summary>
        /// Each read calls GetTranslation again rather than reusing an earlier result. A caller
        /// that stores the returned string keeps the result of that one lookup, and must read the
        /// property again to get a new lookup.
        /// </summary>
        public static string TheIntangiblePeriodIsAlreadyOver { get { return GetTranslation("theintangibleperiodisalreadyover"); } }
        public static string YouMustEnterCriteria { get { return GetTranslation("youmustentercriteria"); } }
        public static string StockCannotFallBellowZero { get { return GetTranslation("stockcannotfallbellowzero"); } }
        public static string FiscalizationOnBehalfOfSubject { get { return GetTranslation("fiscalizationonbehalfofsubject"); } }
        public static string FiscalizationNotPossibleChangeDate { get { return GetTranslation("fiscalizationnotpossiblechangedate"); } }
        public static string EnterPin { get { return GetTranslation("enterpin"); } }

        /// <summary>
        /// From here down to BuyerCostCenter_C every name ends in _C, and the suffix stays in the
        /// key, so PIB_C looks up "pib_c". A property with an overlapping name but no suffix, such
        /// as IdBuyer further down against BuyerId_C, is a separate key with a separate entry.
        /// </summary>
        public static string ThisIsNotAFiscalAccount_C { get { return GetTranslation("thisisnotafiscalaccount_c"); } }
        public static string FiscalBill_C { get { return GetTranslation("fiscalbill_c"); } }
        public static string PIB_C { get { return GetTranslation("pib_c"); } }
        public static string Company_C { get { return GetTranslation("company_c"); } }
        public static string PointOfSale_C { get { return GetTranslation("pointofsale_c"); } }
        public static string Address_C { get { return GetTranslation("address_c"); } }
        public static string Municipality_C { get { return GetTranslation("municipality_c"); } }
        public static string Cashier_C { get { return GetTranslation("cashier_c"); } }
        public static string CustomerID_C { get { return GetTranslation("customerid_c"); } }
        public static string OptionalCustomerField_C { get { return GetTranslation("optionalcustomerfield_c"); } }
        public static string ESIRNumber_C { get { return GetTranslation("esirnumber_c"); } }
        public static string ESIRTime_C { get { return GetTranslation("esirtime_c"); } }
        public static string RefNumber_C { get { return GetTranslation("refnumber_c"); } }
        public static string RefTime_C { get { return GetTranslation("reftime_c"); } }
        /// <summary>
        /// The invoice titles come in pairs, one plain and one cancel variant, each with its own
        /// key. InvoiceCopy_C reads "invoicecopy_c" and InvoiceCancelCopy_C reads
        /// "invoicecancelcopy_c". No variant is built from its partner, so a new invoice kind needs
        /// two getters and two matching entries.
        /// </summary>
        public static string InvoiceCopy_C { get { return GetTranslation("invoicecopy_c"); } }
        public static string InvoiceCancelCopy_C { get { return GetTranslation("invoicecancelcopy_c"); } }
        public static string TestInvoice_C { get { return GetTranslation("testinvoice_c"); } }
        public static string TestCancelInvoice_C { get { return GetTranslation("testcancelinvoice_c"); } }
        public static string ProformaInvoice_C { get { return GetTranslation("proformainvoice_c"); } }
        public static string ProformaCancelInvoice_C { get { return GetTranslation("proformacancelinvoice_c"); } }
        public static string NormalInvoice_C { get { return GetTranslation("normalinvoice_c"); } }
        public static string NormalCancel_C { get { return GetTranslation("normalcancel_c"); } }
        public static string AdvancePaymentInvoice_C { get { return GetTranslation("advancepaymentinvoice_c"); } }
        public static string AdvancePaymentCancelInvoice_C { get { return GetTranslation("advancepaymentcancelinvoice_c"); } }
        public static string Articles_C { get { return GetTranslation("articles_c"); } }
        public static string Title_C { get { return GetTranslation("title_c"); } }
        public static string Price_C { get { return GetTranslation("price_c"); } }
        public static string Qty_C { get { return GetTranslation("qty_c"); } }
        public static string Total_C { get { return GetTranslation("total_c"); } }
        /// <summary>
        /// TotalAmount_C and TotalAmountRefund_C are independent lookups. No amount or sign is
        /// handled here; the getters return text only.
        /// </summary>
        public static string TotalAmount_C { get { return GetTranslation("totalamount_c"); } }
        public static string TotalAmountRefund_C { get { return GetTranslation("totalamountrefund_c"); } }
        public static string Label_C { get { return GetTranslation("label_c"); } }
        public static string Name_C { get { return GetTranslation("name_c"); } }
        public static string Rate_C { get { return GetTranslation("rate_c"); } }
        public static string Tax_C { get { return GetTranslation("tax_c"); } }
        public static string TotalTaxAmount_C { get { return GetTranslation("totaltaxamount_c"); } }
        public static string PFRTime_C { get { return GetTranslation("pfrtime_c"); } }
        /// <summary>
        /// The long and short account-number labels are two keys, "pfraccountnumber_c" and
        /// "pfraccountnumbershort_c". The short text is not cut from the long one in code, so both
        /// entries have to be kept in step by hand.
        /// </summary>
        public static string PFRAccountNumber_C { get { return GetTranslation("pfraccountnumber_c"); } }
        public static string PFRAccountNumberShort_C { get { return GetTranslation("pfraccountnumbershort_c"); } }
        public static string AccountCounter_C { get { return GetTranslation("accountcounter_c"); } }
        public static string AccountNumber_C { get { return GetTranslation("accountnumber_c"); } }
        public static string AccountChecked_C { get { return GetTranslation("accountchecked_c"); } }
        public static string ForPaying_C { get { return GetTranslation("forpaying_c"); } }
        public static string TotalTax_C { get { return GetTranslation("totaltax_c"); } }
        public static string PaymentType_C { get { return GetTranslation("paymenttype_c"); } }
        public static string AccountType_C { get { return GetTranslation("accounttype_c"); } }
        public static string TimeOnSecurityElement_C { get { return GetTranslation("timeonsecurityelement_c"); } }
        public static string TotalPrice_C { get { return GetTranslation("totalprice_c"); } }
        public static string Quantity_C { get { return GetTranslation("quantity_c"); } }
        /// <summary>
        /// Seven payment labels follow, each ending in Rs_C and mapping one-to-one to a key ending
        /// in "rs_c", for example CashPaymentRs_C to "cashpaymentrs_c". Nothing in this code gives
        /// their listing order any meaning.
        /// </summary>
        public static string OtherPaymentRs_C { get { return GetTranslation("otherpaymentrs_c"); } }
        public static string CashPaymentRs_C { get { return GetTranslation("cashpaymentrs_c"); } }
        public static string CardPaymentRs_C { get { return GetTranslation("cardpaymentrs_c"); } }
        public static string CheckPaymentRs_C { get { return GetTranslation("checkpaymentrs_c"); } }
        public static string WireTransferPaymentRs_C { get { return GetTranslation("wiretransferpaymentrs_c"); } }
        public static string VoucherPaymentRs_C { get { return GetTranslation("voucherpaymentrs_c"); } }
        public static string MobileMoneyPaymentRs_C { get { return GetTranslation("mobilemoneypaymentrs_c"); } }
        public static string EndOfFiscalInvoice_C { get { return GetTranslation("endoffiscalinvoice_c"); } }
        /// <summary>
        /// The keys are only the quoted strings, so the spaces after these three declarations do
        /// not reach the lookup; TaxRates_C reads "taxrates_c".
        /// </summary>
        public static string TaxRates_C { get { return GetTranslation("taxrates_c"); } } 
        public static string BuyerId_C { get { return GetTranslation("buyerid_c"); } } 
        public static string BuyerCostCenter_C { get { return GetTranslation("buyercostcenter_c"); } } 

        /// <summary>
        /// The seven short weekday names run from Monday to Sunday, one getter and one key each. No
        /// array or indexer joins them, so code that draws a full week header must read all seven
        /// properties.
        /// </summary>
        public static string Daily { get { return GetTranslation("daily"); } }
        public static string Weekly { get { return GetTranslation("weekly"); } }
        public static string Monthly { get { return GetTranslation("monthly"); } }
        public static string Calendar { get { return GetTranslation("calendar"); } }
        public static string ShortMonday { get { return GetTranslation("shortmonday"); } }
        public static string ShortTuesday { get { return GetTranslation("shorttuesday"); } }
        public static string ShortWednesday { get { return GetTranslation("shortwednesday"); } }
        public static string ShortThursday { get { return GetTranslation("shortthursday"); } }
        public static string ShortFriday { get { return GetTranslation("shortfriday"); } }
        public static string ShortSaturday { get { return GetTranslation("shortsaturday"); } }
        public static string ShortSunday { get { return GetTranslation("shortsunday"); } }
        public static string Display { get { return GetTranslation("display"); } }
        public static string Contractor { get { return GetTranslation("contractor"); } }
        public static string Means { get { return GetTranslation("means"); } }
        public static string ByEmployees { get { return GetTranslation("byemployees"); } }
        public static string ByMeans { get { return GetTranslation("bymeans"); } }
        public static string ReferenceDocCancellation { get { return GetTranslation("referencedoccancellation"); } }
        /// <summary>
        /// Second, Minute and HourCapitalFirst are separate keys. The capital hint in
        /// HourCapitalFirst exists only in the name and the key; nothing here changes the case of
        /// the returned text.
        /// </summary>
        public static string Second { get { return GetTranslation("second"); } }
        public static string Minute { get { return GetTranslation("minute"); } }
        public static string HourCapitalFirst { get { return GetTranslation("hourcapitalfirst"); } }

        /// <summary>
        /// Menu entries come in title and description pairs, each getter with its own key. A new
        /// menu item needs both a Title and a Description property if its screen shows both.
        /// </summary>
        public static string SubjectMenuBasicDataTitle { get { return GetTranslation("subjectmenubasicdatatitle"); } }
        public static string SubjectMenuBasicDataDescription { get { return GetTranslation("subjectmenubasicdatadescription"); } }
        public static string SubjectMenuApprovalsTitle { get { return GetTranslation("subjectmenuapprovalstitle"); } }
        public static string SubjectMenuApprovalsDescription { get { return GetTranslation("subjectmenuapprovalsdescription"); } }
        
        /// <summary>
        /// Because the key is written out as a string, renaming the property leaves the lookup
        /// unchanged, while changing only the string changes which entry is read. Keep the two in
        /// step to preserve the name-to-key rule.
        /// </summary>
        public static string SetSubjApprovalType { get { return GetTranslation("setsubjapprovaltype"); } }
        public static string ThereAreAlreadyDocumentsForThisDocumentTypeChangeNotPossible { get { return GetTranslation("therearealreadydocumentsforthisdocumenttypechangenotpossible"); } }

        public static string Color { get { return GetTranslation("color"); } }
        public static string CancellationReferenceDocumentNumber { get { return GetTranslation("cancellationreferencedocumentnumber"); } }

        /// <summary>
        /// SubjectMenuApprovalsTitle2 reads "subjectmenuapprovalstitle2". It is a distinct key, not
        /// a variant computed from SubjectMenuApprovalsTitle above.
        /// </summary>
        public static string SubjectMenuApprovalsTitle2 { get { return GetTranslation("subjectmenuapprovalstitle2"); } }
        public static string ProductMenuPackagingTitle { get { return GetTranslation("productmenupackagingtitle"); } }
        public static string ProductMenuPackagingDescription { get { return GetTranslation("productmenupackagingdescription"); } }
        public static string IdBuyer { get { return GetTranslation("idbuyer"); } } 
        public static string OptionalBuyerField { get { return GetTranslation("optionalbuyerfield"); } } 

        /// <summary>
        /// GtinIdent, GtinIdent2 and GtinIdent3 differ only by a trailing digit. The digit is part
        /// of the key text, not an index or parameter, so the three are unrelated entries.
        /// </summary>
        public static string GtinIdent { get { return GetTranslation("gtinident"); } }

        public static string GtinIdent2 { get { return GetTranslation("gtinident2"); } }

        public static string GtinIdent3 { get { return GetTranslation("gtinident3"); } }
        
        /// <summary>
        /// Only the message text comes from here; the quantity check it describes is not made by
        /// this getter.
        /// </summary>
        public static string PositiveAndNegativeQuantityCannotBeOnTheSameDocument { get { return GetTranslation("positiveandnegativequantitycannotbeonthesamedocument"); } }

        /// <summary>
        /// Refund_C and BuyerSignature_C follow the _C key rule even though they sit away from the
        /// other suffixed entries; place in the file has no effect.
        /// </summary>
        public static string PaidOnTheDay { get { return GetTranslation("paidontheday"); } }
        public static string Refund_C { get { return GetTranslation("refund_c"); } }
        public static string BuyerSignature_C { get { return GetTranslation("buyersignature_c"); } }

        /// <summary>
        /// OpenSubjects and OpenProducts return labels only; reading them opens nothing and has no
        /// effect beyond the lookup.
        /// </summary>
        public static string OpenSubjects { get { return GetTranslation("opensubjects"); } }
        public static string OpenProducts { get { return GetTranslation("openproducts"); } }
        public static string PrintingCopyNotAllowed { get { return GetTranslation("printingcopynotallowed"); } }
        public static string DocTypeForCancel { get { return GetTranslation("doctypeforcancel"); } }
        public static string DocumentMustBeSelected { get { return GetTranslation("documentmustbeselected"); } }
        /// <summary>
        /// Messages such as AllTaxesNeedFiscalCode and DocumentMustBeSelected are plain texts; the
        /// conditions they report are not checked in this code.
        /// </summary>
        public static string AllTaxesNeedFiscalCode { get { return GetTranslation("alltaxesneedfiscalcode"); } }
        public static string ProductMenuSerialNoTitle { get { return GetTranslation("productmenuserialnotitle"); } }
        public static string StockReserved { get { return GetTranslation("stockreserved"); } }
        public static string StockFree { get { return GetTranslation("stockfree"); } }
        public static string StockDateDue { get { return GetTranslation("stockdatedue"); } }
        public static string ProductSnColumns { get { return GetTranslation("productsncolumns"); } }
        public static string OrderCalendarLabel { get { return GetTranslation("ordercalendarlabel"); } }
        public static string EnterSerialNumber { get { return GetTranslation("enterserialnumber"); } }

        /// <summary>
        /// The five serial-number entries differ by one letter, which is lowercased in the key, so
        /// SerialNumberS reads "serialnumbers". When adding another lettered entry, make sure its
        /// lowercased key does not equal one already in use, or two properties would read one
        /// entry.
        /// </summary>
        public static string SerialNumberS { get { return GetTranslation("serialnumbers"); } }
        public static string SerialNumberK { get { return GetTranslation("serialnumberk"); } }
        public static string SerialNumberP { get { return GetTranslation("serialnumberp"); } }
        public static string SerialNumberE { get { return GetTranslation("serialnumbere"); } }
        public static string SerialNumberO { get { return GetTranslation("serialnumbero"); } }

        /// <summary>
        /// PaidInAdvance_C, VatInAdvance_C and RemainingToPay_C label figures without computing
        /// them; the getters return text only.
        /// </summary>
        public static string PaidInAdvance_C { get { return GetTranslation("paidinadvance_c"); } }
        public static string VatInAdvance_C { get { return GetTranslation("vatinadvance_c"); } }
        public static string RemainingToPay_C { get { return GetTranslation("remainingtopay_c"); } }
        /// <summary>
        /// ESIRNumberPdf and ESIRVersionPdf have no _C suffix, so ESIRNumberPdf ("esirnumberpdf")
        /// is a different entry from ESIRNumber_C ("esirnumber_c") despite the shared start of the
        /// name.
        /// </summary>
        public static string ESIRNumberPdf { get { return GetTranslation("esirnumberpdf"); } }
        public static string ESIRVersionPdf { get { return GetTranslation("esirversionpdf"); } }

        /// <summary>
        /// Work-order status labels, one getter per status. They are plain strings not tied to any
        /// enum in this code, so a new status needs its own property and a matching entry.
        /// </summary>
        public static string Manufacturing { get { return GetTranslation("manufacturing"); } }
        public static string NewWorkOrder { get { return GetTranslation("newworkorder"); } }
        public static string WorkOrderList { get { return GetTranslation("workorderlist"); } }
        public static string WorkOrderStatus { get { return GetTranslation("workorderstatus"); } }
        public static string WOStatus_Planned { get { return GetTranslation("wostatus_planned"); } }
        public static string WOStatus_Opened { get { return GetTranslation("wostatus_opened"); } }
        public static string WOStatus_Reserved { get { return GetTranslation("wostatus_reserved"); } }
        public static string WOStatus_Released { get { return GetTranslation("wostatus_released"); } }
        public static string WOStatus_InProgress { get { return GetTranslation("wostatus_inprogress"); } }
        public static string WOStatus_PartialyFinished { get { return GetTranslation("wostatus_partialyfinished"); } }
        public static string WOStatus_Finished { get { return GetTranslation("wostatus_finished"); } }
        /// <summary>
        /// The processing and receiving actions are separate keys. WOReceiving_Receive and
        /// WOReceiving_ConfirmReceive read "woreceiving_receive" and "woreceiving_confirmreceive",
        /// so the confirmation text is its own entry.
        /// </summary>
        public static string WOProcessing_IssueMat { get { return GetTranslation("woprocessing_issuemat"); } }
        public static string WOProcessing_CompletedWork { get { return GetTranslation("woprocessing_completedwork"); } }
        public static string Produced { get { return GetTranslation("produced"); } }
        public static string WOReceiving_Receive { get { return GetTranslation("woreceiving_receive"); } }
        public static string WOReceiving_ConfirmReceive { get { return GetTranslation("woreceiving_confirmreceive"); } }
        public static string WOReceiving_AddRest { get { return GetTranslation("woreceiving_addrest"); } }
        public static string WOScrap { get { return GetTranslation("woscrap"); } }
        public static string WOWaste { get { return GetTranslation("wowaste"); } }
        public static string WORepair { get { return GetTranslation("worepair"); } }

        /// <summary>
        /// From OrderByAcKey on, each sort label has a Desc partner with its own key: OrderByBuyer
        /// reads "orderbybuyer" and OrderByBuyerDesc reads "orderbybuyerdesc". The descending text
        /// is never built from the ascending one. OrderBy itself has no partner.
        /// </summary>
        public static string CustomerCannotBeEmpty { get { return GetTranslation("customercannotbeempty"); } }
        public static string Criteria { get { return GetTranslation("criteria"); } }
        public static string OrderBy { get { return GetTranslation("orderby"); } }
        /// <summary>
        /// The From labels, NumberFrom through DueDateFrom, are separate keys; no matching To
        /// labels are derived from them here.
        /// </summary>
        public static string NumberFrom { get { return GetTranslation("numberfrom"); } }
        public static string DeliveryNoteFrom { get { return GetTranslation("deliverynotefrom"); } }
        public static string VATDateFrom { get { return GetTranslation("vatdatefrom"); } }
        public static string BillFrom { get { return GetTranslation("billfrom"); } }
        public static string DueDateFrom { get { return GetTranslation("duedatefrom"); } }
        public static string BusinessTypeShort { get { return GetTranslation("businesstypeshort"); } }
        public static string OrderByAcKey { get { return GetTranslation("orderbyackey"); } }
        public static string OrderByAcKeyDesc { get { return GetTranslation("orderbyackeydesc"); } }
        public static string SelectPrintType { get { return GetTranslation("selectprinttype"); } }
        public static string SendToDocumentation { get { return GetTranslation("sendtodocumentation"); } }
        public static string Documentation { get { return GetTranslation("documentation"); } }
        public static string OrderByBuyer { get { return GetTranslation("orderbybuyer"); } }
        public static string OrderByBuyerDesc { get { return GetTranslation("orderbybuyerdesc"); } }
        public static string OrderByRecipient { get { return GetTranslation("orderbyrecipient"); } }
        public static string OrderByRecipientDesc { get { return GetTranslation("orderbyrecipientdesc"); } }
        public static string OrderByWarehouse { get { return GetTranslation("orderbywarehouse"); } }
        public static string OrderByWarehouseDesc { get { return GetTranslation("orderbywarehousedesc"); } }
        public static string OrderByReferent { get { return GetTranslation("orderbyreferent"); } }
        public static string OrderByReferentDesc { get { return GetTranslation("orderbyreferentdesc"); } }
        public static string OrderByDelivery { get { return GetTranslation("orderbydelivery"); } }
        public static string OrderByDeliveryDesc { get { return GetTranslation("orderbydeliverydesc"); } }

        /// <summary>
        /// NoPrintsForFilters, ChooseCustomer and ChooseItemOrService are texts only; no filter or
        /// selection logic runs in these getters.
        /// </summary>
        public static string NoPrintsForFilters { get { return GetTranslation("noprintsforfilters"); } }
        public static string ChooseCustomer { get { return GetTranslation("choosecustomer"); } }
        public static string ChooseItemOrService { get { return GetTranslation("chooseitemorservice"); } }
        /// <summary>
        /// SubjectXmlDocType and the three XmlDocType entries are four keys. The letters P, K and E
        /// are lowercased into "xmldoctypep", "xmldoctypek" and "xmldoctypee" and carry no logic
        /// here.
        /// </summary>
        public static string SubjectXmlDocType { get { return GetTranslation("subjectxmldoctype"); } }
        public static string XmlDocTypeP { get { return GetTranslation("xmldoctypep"); } }
        public static string XmlDocTypeK { get { return GetTranslation("xmldoctypek"); } }
        public static string XmlDocTypeE { get { return GetTranslation("xmldoctypee"); } }
        /// <summary>
        /// The operation labels each look up their own key, e.g. WOOperationGoodPcs reads
        /// "wooperationgoodpcs". No counts or times are computed here.
        /// </summary>
        public static string WOOperationTsu { get { return GetTranslation("wooperationtsu"); } }
        public static string WOOperationTpr { get { return GetTranslation("wooperationtpr"); } }
        public static string WOOperationGoodPcs { get { return GetTranslation("wooperationgoodpcs"); } }
        public static string WOOperationRepairPcs { get { return GetTranslation("wooperationrepairpcs"); } }
        public static string WOOperationScrapPcs { get { return GetTranslation("wooperationscrappcs"); } }
        public static string WOOperationHoldUps { get { return GetTranslation("wooperationholdups"); } }
        public static string WOResource { get { return GetTranslation("woresource"); } }
        public static string CalendarDisplay { get { return GetTranslation("calendardisplay"); } }
        public static string YourOrderIsEmpty { get { return GetTranslation("yourorderisempty"); } }
        public static string CalendarUrlHelp { get { return GetTranslation("calendarurlhelp"); } }
        public static string Change { get { return GetTranslation("change"); } }
        public static string OpenOrder { get { return GetTranslation("openorder"); } }
        /// <summary>
        /// Although several names mention an API or map key, these getters return texts only; no
        /// key value is read, stored or checked by them.
        /// </summary>
        public static string GoogleApiKey { get { return GetTranslation("googleapikey"); } }
        public static string GoogleMapKey { get { return GetTranslation("googlemapkey"); } }
        public static string CheckGoogleMapKey { get { return GetTranslation("checkgooglemapkey"); } }
        public static string ContinueUsingExpiredGoogleMapKey { get { return GetTranslation("continueusingexpiredgooglemapkey"); } }
        public static string ContinueUsingExpiredGoogleMapKeySubject { get { return GetTranslation("continueusingexpiredgooglemapkeysubject"); } }
        public static string ContinueUsingExpiredGoogleMapKeyEmployee { get { return GetTranslation("continueusingexpiredgooglemapkeyemployee"); } }
        /// <summary>
        /// The expiry and missing-key prompts come as title and message pairs with separate keys,
        /// so a dialog that shows both must read both properties.
        /// </summary>
        public static string GoogleMapKeyIsExpired { get { return GetTranslation("googlemapkeyisexpired"); } }
        public static string GoogleMapKeyIsExpiredMessage { get { return GetTranslation("googlemapkeyisexpiredmessage"); } }
        public static string GoogleApiKeyIsMissing { get { return GetTranslation("googleapikeyismissing"); } }
        public static string GoogleApiKeyIsMissingMessage { get { return GetTranslation("googleapikeyismissingmessage"); } }
        public static string EnterGoogleApiKey { get { return GetTranslation("entergoogleapikey"); } }
        public static string EnterGoogleApiKeyMessage { get { return GetTranslation("entergoogleapikeymessage"); } }
        public static string AbandonGoogleApiKeyMessage { get { return GetTranslation("abandongoogleapikeymessage"); } }
        /// <summary>
        /// GoogleApiKeyIsMissingHelpUrl returns whatever text sits under its key; the getter
        /// neither checks nor opens it.
        /// </summary>
        public static string GoogleApiKeyIsMissingHelpUrl { get { return GetTranslation("googleapikeyismissinghelpurl"); } }

        /// <summary>
        /// This label only names the difference between two figures; no subtraction happens here.
        /// </summary>
        public static string CalculatedVATMinusCalculatedAdvancePayment { get { return GetTranslation("calculatedvatminuscalculatedadvancepayment"); } }
        public static string DocumentNumberFull { get { return GetTranslation("documentnumberfull"); } }


        /// <summary>
        /// WOResourceID reads "woresourceid", WOResources reads "woresources", and WOResource above
        /// reads "woresource", so all three are separate entries.
        /// </summary>
        public static string WOResourceID { get { return GetTranslation("woresourceid"); } }
        public static string WOResources { get { return GetTranslation("woresources"); } }
        public static string WOEditOperation { get { return GetTranslation("woeditoperation"); } }
        public static string TotalTime { get { return GetTranslation("totaltime"); } }
        /// <summary>
        /// The issued, remaining and used labels come in quantity and time pairs, each its own key;
        /// the values they label are computed elsewhere, not in these getters.
        /// </summary>
        public static string IssuedQty { get { return GetTranslation("issuedqty"); } }
        public static string IssuedTime { get { return GetTranslation("issuedtime"); } }
        public static string RemainingQty { get { return GetTranslation("remainingqty"); } }
        public static string RemainingTime { get { return GetTranslation("remainingtime"); } }
        public static string UsedQty { get { return GetTranslation("usedqty"); } }
        public static string UsedTime { get { return GetTranslation("usedtime"); } }
        public static string AddWork { get { return GetTranslation("addwork"); } }
        public static string AddWorker { get { return GetTranslation("addworker"); } }

        /// <summary>
        /// These are validation texts; the getter returns the message and does not test for the
        /// condition it names.
        /// </summary>
        public static string CannotCreateInvoiceIfUnfiscalizedExists { get { return GetTranslation("cannotcreateinvoiceifunfiscalizedexists"); } }
        public static string IdentIsRequired { get { return GetTranslation("identisrequired"); } }

        public static string DateOfAcq { get { return GetTranslation("dateofacq"); } }
        public static string DateOfActivation { get { return GetTranslation("dateofactivation"); } }
        
        /// <summary>
        /// The SE status labels are a separate set from the WOStatus_ entries: WOStatusSE_Finished
        /// reads "wostatusse_finished" while WOStatus_Finished reads "wostatus_finished".
        /// </summary>
        public static string WOStatusSE_UnFinished { get { return GetTranslation("wostatusse_unfinished"); } }
        public static string WOStatusSE_Lanched { get { return GetTranslation("wostatusse_lanched"); } }
        public static string WOStatusSE_Finished { get { return GetTranslation("wostatusse_finished"); } }
        
        /// <summary>
        /// WorkOrdersSE and WorkOrdersMF differ only in their last two letters, which stay in the
        /// keys "workordersse" and "workordersmf".
        /// </summary>
        public static string WorkOrdersSE { get { return GetTranslation("workordersse"); } }
        public static string WorkOrdersMF { get { return GetTranslation("workordersmf"); } }

        public static string SuccessReceiveMsg { get { return GetTranslation("successreceivemsg"); } }
        public static string SuccessIssueMsg { get { return GetTranslation("successissuemsg"); } }

        public static string FaInventNumber { get { return GetTranslation("fainventnumber"); } }
        public static string AddFixedAsset { get { return GetTranslation("addfixedasset"); } }
        public static string AmountAcq { get { return GetTranslation("amountacq"); } }
        /// <summary>
        /// The seven FaTypeSpec entries differ by one letter, kept lowercased in each key, so
        /// FaTypeSpecW reads "fatypespecw". The letters are not parsed or used as values here.
        /// </summary>
        public static string FaTypeSpecW { get { return GetTranslation("fatypespecw"); } }
        public static string FaTypeSpecC { get { return GetTranslation("fatypespecc"); } }
        public static string FaTypeSpecD { get { return GetTranslation("fatypespecd"); } }
        public static string FaTypeSpecL { get { return GetTranslation("fatypespecl"); } }
        public static string FaTypeSpecS { get { return GetTranslation("fatypespecs"); } }
        public static string FaTypeSpecB { get { return GetTranslation("fatypespecb"); } }
        public static string FaTypeSpecT { get { return GetTranslation("fatypespect"); } }
        public static string FaAllTypeSpecs { get { return GetTranslation("faalltypespecs"); } }

        public static string CarRegNoShort { get { return GetTranslation("carregnoshort"); } }

        public static string TaxRateTypeIsNotDefined { get { return GetTranslation("taxratetypeisnotdefined"); } }

        /// <summary>
        /// FaTypeSpecsAll reads "fatypespecsall" and FaAllTypeSpecs above reads "faalltypespecs".
        /// They are two separate properties and entries, and their texts can differ.
        /// </summary>
        public static string FaTypeSpecsAll { get { return GetTranslation("fatypespecsall"); } }
        /// <summary>
        /// NewTax and EditTax are separate title keys; the edit text is not built from the new one.
        /// </summary>
        public static string NewTax { get { return GetTranslation("newtax"); } }
        public static string EditTax { get { return GetTranslation("edittax"); } }
        public static string TaxBasicData { get { return GetTranslation("taxbasicdata"); } }
        public static string TaxPercent { get { return GetTranslation("taxpercent"); } }
        public static string EDocument { get { return GetTranslation("edocument"); } }

        /// <summary>
        /// The VAT category labels from StandardTaxRate to ExemptionFromVAT each have their own
        /// key. No rate, code or category value is attached to them in this code.
        /// </summary>
        public static string StandardTaxRate { get { return GetTranslation("standardtaxrate"); } }

        public static string TheSubjectIsNotInTheVATSystem { get { return GetTranslation("thesubjectisnotinthevatsystem"); } }

        public static string ZeroVATRate { get { return GetTranslation("zerovatrate"); } }

        public static string ExemptFromVATDueToExport { get { return GetTranslation("exemptfromvatduetoexport"); } }

        public static string TransferOfTaxLiability { get { return GetTranslation("transferoftaxliability"); } }

        public static string ExemptionFromVAT { get { return GetTranslation("exemptionfromvat"); } }

        /// <summary>
        /// PlannedLeave, AlreadyUsedLeave and TotalUsedLeave are labels only; no total is summed
        /// here.
        /// </summary>
        public static string PlannedLeave { get { return GetTranslation("plannedleave"); } }

        public static string AlreadyUsedLeave { get { return GetTranslation("alreadyusedleave"); } }

        public static string TotalUsedLeave { get { return GetTranslation("totalusedleave"); } }

        /// <summary>
        /// LastDownPaymentInvoice_C keeps the _C suffix in its key "lastdownpaymentinvoice_c".
        /// </summary>
        public static string LastDownPaymentInvoice_C { get { return GetTranslation("lastdownpaymentinvoice_c"); } } 

        /// <summary>
        /// KEP reads "kep" and WarehouseKEPU reads "warehousekepu". The shared letters do not link
        /// the two lookups.
        /// </summary>
        public static string KEP { get { return GetTranslation("kep"); } } 

        public static string PurchasePrice { get { return GetTranslation("purchaseprice"); } } 
        
        /// <summary>
        /// ConfirmedStatus and NotConfirmedStatus are two lookups; the negative text is not built
        /// from the positive one.
        /// </summary>
        public static string ConfirmedStatus { get { return GetTranslation("confirmedstatus"); } } 

        public static string NotConfirmedStatus { get { return GetTranslation("notconfirmedstatus"); } } 

        public static string ObjectPointOfSale { get { return GetTranslation("objectpointofsale"); } } 

        public static string WarehouseKEPU { get { return GetTranslation("warehousekepu"); } } 
        
        public static string DateToConsider { get { return GetTranslation("datetoconsider"); } } 
        
        public static string DeliveryNotes { get { return GetTranslation("deliverynotes"); } } 
        
        public static string IssuingOrReceiptOfInvoice { get { return GetTranslation("issuingorreceiptofinvoice"); } } 

        /// <summary>
        /// The four price labels are separate keys, so the with-tax and without-tax texts are
        /// separate entries, as are the two wholesale ones.
        /// </summary>
        public static string SellingPriceWithTax { get { return GetTranslation("sellingpricewithtax"); } }
        public static string SellingPriceWithoutTax { get { return GetTranslation("sellingpricewithouttax"); } }               
        public static string WholesalePriceOneWithTax { get { return GetTranslation("wholesalepriceonewithtax"); } }
        public static string WholesalePriceTwoWithTax { get { return GetTranslation("wholesalepricetwowithtax"); } }

        /// <summary>
        /// MergeInvoicesInOneDay and CollectiveDocumentsOnly name options but only return their
        /// texts; nothing here merges or filters.
        /// </summary>
        public static string MergeInvoicesInOneDay { get { return GetTranslation("mergeinvoicesinoneday"); } }
        
        public static string CollectiveDocumentsOnly { get { return GetTranslation("collectivedocumentsonly"); } }
        
        public static string TypeOfDocSalesWhichIsShownAsNegProcurement { get { return GetTranslation("typeofdocsaleswhichisshownasnegprocurement"); } }
        
        public static string DeleteCriteria { get { return GetTranslation("deletecriteria"); } }
        
        /// <summary>
        /// StockRecalc, RecoveryType, Recovery and RecoveryComplete are independent keys. Reading
        /// RecoveryComplete reports nothing about any actual run; it only returns the stored text.
        /// </summary>
        public static string StockRecalc { get { return GetTranslation("stockrecalc"); } }
        public static string RecoveryType { get { return GetTranslation("recoverytype"); } }

        public static string RecalculationOfValuationPrices { get { return GetTranslation("recalculationofvaluationprices"); } }
        public static string EndOfMaterialTransactions { get { return GetTranslation("endofmaterialtransactions"); } }
        public static string Recovery { get { return GetTranslation("recovery"); } }
        public static string RecoveryComplete { get { return GetTranslation("recoverycomplete"); } }

        /// <summary>
        /// IRIS6651 through IRIS6656 look up "iris6651" through "iris6656". The number is part of
        /// the key text and is not computed from anything.
        /// </summary>
        public static string IRIS6651 { get { return GetTranslation("iris6651"); } }
        public static string IRIS6652 { get { return GetTranslation("iris6652"); } }
        public static string IRIS6653 { get { return GetTranslation("iris6653"); } }
        public static string IRIS6654 { get { return GetTranslation("iris6654"); } }
        public static string IRIS6655 { get { return GetTranslation("iris6655"); } }
        public static string IRIS6656 { get { return GetTranslation("iris6656"); } }

        /// <summary>
        /// Balance and period labels follow the same rule: Konto reads "konto" and PeriodDate2From
        /// reads "perioddate2from", with the digit kept in the key.
        /// </summary>
        public static string Balances { get { return GetTranslation("balances"); } }
        public static string BalanceType { get { return GetTranslation("balancetype"); } }
        public static string Konto { get { return GetTranslation("konto"); } }
        public static string ForCurrency { get { return GetTranslation("forcurrency"); } }
        public static string ToCurrency { get { return GetTranslation("tocurrency"); } }
        public static string PeriodFrom { get { return GetTranslation("periodfrom"); } }
        public static string PeriodDate2From { get { return GetTranslation("perioddate2from"); } }
        public static string CostCarrierShort { get { return GetTranslation("costcarriershort"); } }

        /// <summary>
        /// Only the message comes from here; the period requirement it states is not enforced by
        /// this getter.
        /// </summary>
        public static string PeriodIsRequired { get { return GetTranslation("periodisrequired"); } }
    }
}
}
