using System.Data.Common;

namespace LanreVex_Data.Localizations { public static partial class Localizer {
    public static partial class Loc {
        // Notified
        public static string Notified => GetTranslation("notified");

        // CommissionDocTypeSaleRequired
        public static string CommissionDocTypeSaleRequired => GetTranslation("commissiondoctypesalerequired");

        // ExportErrors
        public static string ExportErrors => GetTranslation("exporterrors");

        // ClaimType
        public static string ClaimType => GetTranslation("claimtype");

        // DeleteBuyerOrder
        public static string DeleteBuyerOrder => GetTranslation("deletebuyerorder");

        // DeleteSupplierOrder
        public static string DeleteSupplierOrder => GetTranslation("deletesupplierorder");

        // RewriteSubjectDataFromAjpes
        public static string RewriteSubjectDataFromAjpes => GetTranslation("rewritesubjectdatafromajpes");

        // WorkingTimeRecords
        public static string WorkingTimeRecords => GetTranslation("workingtimerecords");

        // ActualHoursShort
        public static string ActualHoursShort => GetTranslation("actualhoursshort");

        // ConsideredHoursShort
        public static string ConsideredHoursShort => GetTranslation("consideredhoursshort");

        // CreateCashDocumentWarning
        public static string CreateCashDocumentWarning => GetTranslation("createcashdocumentwarning");

        // PaymentTypeNotCash
        public static string PaymentTypeNotCash => GetTranslation("paymenttypenotcash");

        // TextMessage
        public static string TextMessage => GetTranslation("textmessage");

        // EarningTypes
        public static string EarningTypes => GetTranslation("earningtypes");

        // DeleteQuestionRecord
        public static string DeleteQuestionRecord => GetTranslation("deletequestionrecord");

        // LinkedDocInfo
        public static string LinkedDocInfo => GetTranslation("linkeddocinfo");

        // LinkedDocInfo2
        public static string LinkedDocInfo2 => GetTranslation("linkeddocinfo2");

        // SalaryImportRecords
        public static string SalaryImportRecords => GetTranslation("salaryimportrecords");

        // DeliveryPlace
        public static string DeliveryPlace => GetTranslation("deliveryplace");

        // SalaryImportExcelFileName
        public static string SalaryImportExcelFileName => GetTranslation("salaryimportexcelfilename");

        // DaysCL
        public static string DaysCL => GetTranslation("dayscl");

        // ActivityForPeriod
        public static string ActivityForPeriod => GetTranslation("activityforperiod");

        // SetWhTitleSnacksOthers
        public static string SetWhTitleSnacksOthers => GetTranslation("setwhtitlesnacksothers");

        // Article76a
        public static string Article76a => GetTranslation("article76a");

        // BasisODO
        public static string BasisODO => GetTranslation("basisodo");

        // PreferenceNumber
        public static string PreferenceNumber => GetTranslation("preferencenumber");

        // InternalNumber
        public static string InternalNumber => GetTranslation("internalnumber");

        // OfficialFaxNumber
        public static string OfficialFaxNumber => GetTranslation("officialfaxnumber");

        // HomeNumber
        public static string HomeNumber => GetTranslation("homenumber");

        // HomeFaxNumber
        public static string HomeFaxNumber => GetTranslation("homefaxnumber");

        // GSMNumber
        public static string GSMNumber => GetTranslation("gsmnumber");

        // PagerNumber
        public static string PagerNumber => GetTranslation("pagernumber");

        // VideoPhoneNumber
        public static string VideoPhoneNumber => GetTranslation("videophonenumber");

        // ModemNumber
        public static string ModemNumber => GetTranslation("modemnumber");

        // NumberInCar
        public static string NumberInCar => GetTranslation("numberincar");

        // PrimaryEmailAddress
        public static string PrimaryEmailAddress => GetTranslation("primaryemailaddress");

        // EmailForSendingForms
        public static string EmailForSendingForms => GetTranslation("emailforsendingforms");

        // PrivateWebsite
        public static string PrivateWebsite => GetTranslation("privatewebsite");

        // OtherEmailAddress
        public static string OtherEmailAddress => GetTranslation("otheremailaddress");

        // Skype
        public static string Skype => GetTranslation("skype");

        // LoadingDocument
        public static string LoadingDocument => GetTranslation("loadingdocument");

        // EmergencyNumber
        public static string EmergencyNumber => GetTranslation("emergencynumber");

        // XWorkingPlace
        public static string XWorkingPlace => GetTranslation("xworkingplace");

        // XCostCenter
        public static string XCostCenter => GetTranslation("xcostcenter");

        // CurrencyDateShort
        public static string CurrencyDateShort => GetTranslation("currencydateshort");

        // ForPayArticle76a
        public static string ForPayArticle76a => GetTranslation("forpayarticle76a");

        // ForPayArticle76aReport
        public static string ForPayArticle76aReport => GetTranslation("forpayarticle76areport");

        // PositionNumbers
        public static string PositionNumbers => GetTranslation("positionnumbers");

        // PrintTypeArso
        public static string PrintTypeArso => GetTranslation("printtypearso");

        // ByInventory
        public static string ByInventory => GetTranslation("byinventory");

        // BySupplier
        public static string BySupplier => GetTranslation("bysupplier");

        // DomesticPackaging
        public static string DomesticPackaging => GetTranslation("domesticpackaging");

        // EndUserPackaging
        public static string EndUserPackaging => GetTranslation("enduserpackaging");

        // WorkOrganization
        public static string WorkOrganization => GetTranslation("workorganization");

        // ScheduledAtWorkAndWorkAssignments
        public static string ScheduledAtWorkAndWorkAssignments => GetTranslation("scheduledatworkandworkassignments");

        // SentOnBusinessTripPerDay
        public static string SentOnBusinessTripPerDay => GetTranslation("sentonbusinesstripperday");

        // WithTask
        public static string WithTask => GetTranslation("withtask");

        // UseVehicleOnBusinessTrip
        public static string UseVehicleOnBusinessTrip => GetTranslation("usevehicleonbusinesstrip");

        // TravelOrderReportNoteText3CC
        public static string TravelOrderReportNoteText3CC => GetTranslation("travelorderreportnotetext3cc");

        // TravelExpensesAreBorneBy
        public static string TravelExpensesAreBorneBy => GetTranslation("travelexpensesareborneby");

        // IApproveTheAdvancePaymentInTheAmount
        public static string IApproveTheAdvancePaymentInTheAmount => GetTranslation("iapprovetheadvancepaymentintheamount");

        // Denars
        public static string Denars => GetTranslation("denars");

        // TravelOrderReport3CCSubmitNextOneText
        public static string TravelOrderReport3CCSubmitNextOneText => GetTranslation("travelorderreport3ccsubmitnextonetext");

        // OfficialTravelReport
        public static string OfficialTravelReport => GetTranslation("officialtravelreport");

        // DayOfDeparture
        public static string DayOfDeparture => GetTranslation("dayofdeparture");

        // DayOfReturn
        public static string DayOfReturn => GetTranslation("dayofreturn");

        // InDenars
        public static string InDenars => GetTranslation("indenars");

        // TransportType
        public static string TransportType => GetTranslation("transporttype");

        // ClassShort
        public static string ClassShort => GetTranslation("classshort");

        // TransportationCosts
        public static string TransportationCosts => GetTranslation("transportationcosts");

        // OtherCosts
        public static string OtherCosts => GetTranslation("othercosts");

        // ApplicationOfAdvancePayment
        public static string ApplicationOfAdvancePayment => GetTranslation("applicationofadvancepayment");

        // InTheDay
        public static string InTheDay => GetTranslation("intheday");

        // RemainsForPaymentPayment
        public static string RemainsForPaymentPayment => GetTranslation("remainsforpaymentpayment");

        // ConfirmationText3CC
        public static string ConfirmationText3CC => GetTranslation("confirmationtext3cc");

        // AccountOfWithLetters
        public static string AccountOfWithLetters => GetTranslation("accountofwithletters");

        // AtTheExpenseOf
        public static string AtTheExpenseOf => GetTranslation("attheexpenseof");

        // OfTheDay
        public static string OfTheDay => GetTranslation("oftheday");

        // HeadOfAccounting
        public static string HeadOfAccounting => GetTranslation("headofaccounting");

        // Paid
        public static string Paid => GetTranslation("paid");

        // DenarsShort
        public static string DenarsShort => GetTranslation("denarsshort");

        // Received
        public static string Received => GetTranslation("received");

        // Charged
        public static string Charged => GetTranslation("charged");

        // Returned
        public static string Returned => GetTranslation("returned");

        // AccountHolder
        public static string AccountHolder => GetTranslation("accountholder");

        // TravelOrder3CCTitle
        public static string TravelOrder3CCTitle => GetTranslation("travelorder3cctitle");

        // AdvancePayments
        public static string AdvancePayments => GetTranslation("advancepayments");

        // NewAdvancePayment
        public static string NewAdvancePayment => GetTranslation("newadvancepayment");

        // AdvancePaymentSubject
        public static string AdvancePaymentSubject => GetTranslation("advancepaymentsubject");

        // ExpectedDelivery
        public static string ExpectedDelivery => GetTranslation("expecteddelivery");

        // ReceivedAdvancePayments
        public static string ReceivedAdvancePayments => GetTranslation("receivedadvancepayments");

        // IssuedAdvancePayments
        public static string IssuedAdvancePayments => GetTranslation("issuedadvancepayments");

        // AdvancePaymentsList
        public static string AdvancePaymentsList => GetTranslation("advancepaymentslist");

        // NewIssuedAdvancePayment
        public static string NewIssuedAdvancePayment => GetTranslation("newissuedadvancepayment");

        // NewReceivingAdvancePayment
        public static string NewReceivingAdvancePayment => GetTranslation("newreceivingadvancepayment");

        // AdvancePaymentWarehouse
        public static string AdvancePaymentWarehouse => GetTranslation("advancepaymentwarehouse");

        // IssuedAdvancePaymentPlaceholder
        public static string IssuedAdvancePaymentPlaceholder => GetTranslation("issuedadvancepaymentplaceholder");

        // ReceivedAdvancePaymentPlaceholder
        public static string ReceivedAdvancePaymentPlaceholder => GetTranslation("receivedadvancepaymentplaceholder");

        // AdvancePayment
        public static string AdvancePayment => GetTranslation("advancepayment");

        // PrePayment
        public static string PrePayment => GetTranslation("prepayment");

        // AdvancePaymentNumDate
        public static string AdvancePaymentNumDate => GetTranslation("advancepaymentnumdate");

        // TaxCode
        public static string TaxCode => GetTranslation("taxcode");

        // TaxCodeFull
        public static string TaxCodeFull => GetTranslation("taxcodefull");

        // ReceivedAdvancePayment
        public static string ReceivedAdvancePayment => GetTranslation("receivedadvancepayment");

        // IssuedAdvancePayment
        public static string IssuedAdvancePayment => GetTranslation("issuedadvancepayment");

        // ExpectedDeliveryDate
        public static string ExpectedDeliveryDate => GetTranslation("expecteddeliverydate");

        // InEventOfLatePaymentWeChargeStatutoryInterest
        public static string InEventOfLatePaymentWeChargeStatutoryInterest => GetTranslation("ineventoflatepaymentwechargestatutoryinterest");

        // AdvancePaymentFromOrderNoteText
        public static string AdvancePaymentFromOrderNoteText => GetTranslation("advancepaymentfromordernotetext");

        // CreateAdvancePayment
        public static string CreateAdvancePayment => GetTranslation("createadvancepayment");

        // ExpectedDeliveryDateFull
        public static string ExpectedDeliveryDateFull => GetTranslation("expecteddeliverydatefull");

        // OrderValue
        public static string OrderValue => GetTranslation("ordervalue");

        // AdvancePaymentValue
        public static string AdvancePaymentValue => GetTranslation("advancepaymentvalue");

        // AdvancePaymentDate
        public static string AdvancePaymentDate => GetTranslation("advancepaymentdate");

        // Percent
        public static string Percent => GetTranslation("percent");

        // AdvancePaymentPercentValidation
        public static string AdvancePaymentPercentValidation => GetTranslation("advancepaymentpercentvalidation");

        // AdvancePaymentAlreadyExists
        public static string AdvancePaymentAlreadyExists => GetTranslation("advancepaymentalreadyexists");

        // PlannedHoursShort
        public static string PlannedHoursShort => GetTranslation("plannedhoursshort");

        // AbsenceHoursShort
        public static string AbsenceHoursShort => GetTranslation("absencehoursshort");

        // CreateAdvancePaymentWithDifferentVat
        public static string CreateAdvancePaymentWithDifferentVat => GetTranslation("createadvancepaymentwithdifferentvat");

        // ProductMenuBasicDataTitle
        public static string ProductMenuBasicDataTitle => GetTranslation("productmenubasicdatatitle");

        // ProductMenuBasicDataDescription
        public static string ProductMenuBasicDataDescription => GetTranslation("productmenubasicdatadescription");

        // ProductMenuContractPriceListTitle
        public static string ProductMenuContractPriceListTitle => GetTranslation("productmenucontractpricelisttitle");

        // ProductMenuContractPriceListDescription
        public static string ProductMenuContractPriceListDescription => GetTranslation("productmenucontractpricelistdescription");

        // ProductMenuSerialNumbersTitle
        public static string ProductMenuSerialNumbersTitle => GetTranslation("productmenuserialnumberstitle");

        // ProductMenuSerialNumbersDescription
        public static string ProductMenuSerialNumbersDescription => GetTranslation("productmenuserialnumbersdescription");

        // ProductMenuNomenclatureTitle
        public static string ProductMenuNomenclatureTitle => GetTranslation("productmenunomenclaturetitle");

        // ProductMenuNomenclatureDescription
        public static string ProductMenuNomenclatureDescription => GetTranslation("productmenunomenclaturedescription");

        // DocumentConfirmedSaveQuestion
        public static string DocumentConfirmedSaveQuestion => GetTranslation("documentconfirmedsavequestion");

        // ProductPriceItemType
        public static string ProductPriceItemType => GetTranslation("productpriceitemtype");

        // Formula
        public static string Formula => GetTranslation("formula");

        // PaymentDeadline
        public static string PaymentDeadline => GetTranslation("paymentdeadline");

        // DeliveryDeadlinePeriod
        public static string DeliveryDeadlinePeriod => GetTranslation("deliverydeadlineperiod");

        // SubjectType
        public static string SubjectType => GetTranslation("subjecttype");

        // SubjectAccounts
        public static string SubjectAccounts => GetTranslation("subjectaccounts");

        // Default
        public static string Default => GetTranslation("default");

        // SelectRowShort
        public static string SelectRowShort => GetTranslation("selectrowshort");

        // UseDocument1OrAndDocument2
        public static string UseDocument1OrAndDocument2 => GetTranslation("usedocument1oranddocument2");

        // AdvancePaymentPrice
        public static string AdvancePaymentPrice => GetTranslation("advancepaymentprice");

        // PaidAdvancePayment
        public static string PaidAdvancePayment => GetTranslation("paidadvancepayment");

        // SetDocumentType
        public static string SetDocumentType => GetTranslation("setdocumenttype");

        // UseTaxDateForDoc1
        public static string UseTaxDateForDoc1 => GetTranslation("usetaxdatefordoc1");

        // TheAmountEnteredIsTooLarge
        public static string TheAmountEnteredIsTooLarge => GetTranslation("theamountenteredistoolarge");

        // CreationOfNegativeAdvancePaymentsCompletedIRIS
        public static string CreationOfNegativeAdvancePaymentsCompletedIRIS => GetTranslation("creationofnegativeadvancepaymentscompletediris");

        // CreatedNegativeAdvancePaymentNum
        public static string CreatedNegativeAdvancePaymentNum => GetTranslation("creatednegativeadvancepaymentnum");

        // OpenCreatedNegativeAdvancePaymentDocuments
        public static string OpenCreatedNegativeAdvancePaymentDocuments => GetTranslation("opencreatednegativeadvancepaymentdocuments");

        // OpenAdvancePayment
        public static string OpenAdvancePayment => GetTranslation("openadvancepayment");

        // ContinueWithWork
        public static string ContinueWithWork => GetTranslation("continuewithwork");

        // SelectedPrice
        public static string SelectedPrice => GetTranslation("selectedprice");

        // BuyerHasOpenAdvancePaymentsIRIS
        public static string BuyerHasOpenAdvancePaymentsIRIS => GetTranslation("buyerhasopenadvancepaymentsiris");

        // BuyerHasOpenAdvancePayments
        public static string BuyerHasOpenAdvancePayments => GetTranslation("buyerhasopenadvancepayments");

        // SupplierHasOpenAdvancePaymentsIRIS
        public static string SupplierHasOpenAdvancePaymentsIRIS => GetTranslation("supplierhasopenadvancepaymentsiris");

        // BuyerOnDocumentHasOpenAdvancePayments
        public static string BuyerOnDocumentHasOpenAdvancePayments => GetTranslation("buyerondocumenthasopenadvancepayments");

        // SupplierOnDocumentHasOpenAdvancePayments
        public static string SupplierOnDocumentHasOpenAdvancePayments => GetTranslation("supplierondocumenthasopenadvancepayments");

        // OpenAdvancePayments
        public static string OpenAdvancePayments => GetTranslation("openadvancepayments");

        // OpenAdvancePaymentsOnDocument
        public static string OpenAdvancePaymentsOnDocument => GetTranslation("openadvancepaymentsondocument");

        // ContinueWithWorkOrPrint
        public static string ContinueWithWorkOrPrint => GetTranslation("continuewithworkorprint");

        // WholesalePriceOne
        public static string WholesalePriceOne => GetTranslation("wholesalepriceone");

        // WholesalePriceTwo
        public static string WholesalePriceTwo => GetTranslation("wholesalepricetwo");

        // PrStPrice
        public static string PrStPrice => GetTranslation("prstprice");

        // ContractPrice
        public static string ContractPrice => GetTranslation("contractprice");

        // ImportContractPrices
        public static string ImportContractPrices => GetTranslation("importcontractprices");

        // ProductContractPriceImportFileName
        public static string ProductContractPriceImportFileName => GetTranslation("productcontractpriceimportfilename");

        // ImportProductContractPricesFileUpload
        public static string ImportProductContractPricesFileUpload => GetTranslation("importproductcontractpricesfileupload");

        // PaidTax
        public static string PaidTax => GetTranslation("paidtax");

        // IRIS6276DocumentCurrencyChange
        public static string IRIS6276DocumentCurrencyChange => GetTranslation("iris6276documentcurrencychange");

        // DocumentCurrencyChanged
        public static string DocumentCurrencyChanged => GetTranslation("documentcurrencychanged");

        // Recalculate
        public static string Recalculate => GetTranslation("recalculate");

        // RecalculateFromContractPrice
        public static string RecalculateFromContractPrice => GetTranslation("recalculatefromcontractprice");

        // RecalculatePricesToNewCurrency
        public static string RecalculatePricesToNewCurrency => GetTranslation("recalculatepricestonewcurrency");

        // RecalculatePricesFromContractPrices
        public static string RecalculatePricesFromContractPrices => GetTranslation("recalculatepricesfromcontractprices");

        // DontChangeThePrices
        public static string DontChangeThePrices => GetTranslation("dontchangetheprices");

        // RecalculatePositionsWarning
        public static string RecalculatePositionsWarning => GetTranslation("recalculatepositionswarning");

        // FiscalizeAllDocuments
        public static string FiscalizeAllDocuments => GetTranslation("fiscalizealldocuments");

        // StockManage
        public static string StockManage => GetTranslation("stockmanage");

        // AllowStockInMinus
        public static string AllowStockInMinus => GetTranslation("allowstockinminus");

        // InventoryValuation
        public static string InventoryValuation => GetTranslation("inventoryvaluation");

        // NoManagement
        public static string NoManagement => GetTranslation("nomanagement");

        // StockManagementFIFO
        public static string StockManagementFIFO => GetTranslation("stockmanagementfifo");

        // StockManagementLIFO
        public static string StockManagementLIFO => GetTranslation("stockmanagementlifo");

        // StockManagementAverage
        public static string StockManagementAverage => GetTranslation("stockmanagementaverage");

        // LastInventoryDate
        public static string LastInventoryDate => GetTranslation("lastinventorydate");

        // SubjectIsUsedAsWarehouse
        public static string SubjectIsUsedAsWarehouse => GetTranslation("subjectisusedaswarehouse");

        // TimeRecordSettings
        public static string TimeRecordSettings => GetTranslation("timerecordsettings");

        // Certifier
        public static string Certifier => GetTranslation("certifier");

        // RequestDate
        public static string RequestDate => GetTranslation("requestdate");

        // ProductPriceItemTypeTitle
        public static string ProductPriceItemTypeTitle => GetTranslation("productpriceitemtypetitle");

        // WorkPlaceCode
        public static string WorkPlaceCode => GetTranslation("workplacecode");

        // EnuIntCode
        public static string EnuIntCode => GetTranslation("enuintcode");

        // ENUType
        public static string ENUType => GetTranslation("enutype");

        // ERPCode
        public static string ERPCode => GetTranslation("erpcode");

        // ERPDeveloperCode
        public static string ERPDeveloperCode => GetTranslation("erpdevelopercode");

        // TCRCode
        public static string TCRCode => GetTranslation("tcrcode");

        // WorkPlaceCashData
        public static string WorkPlaceCashData => GetTranslation("workplacecashdata");

        // FCDC
        public static string FCDC => GetTranslation("fcdc");

        // SubseqDelivType
        public static string SubseqDelivType => GetTranslation("subseqdelivtype");

        // RegisterDeposit
        public static string RegisterDeposit => GetTranslation("registerdeposit");

        // DepositInput
        public static string DepositInput => GetTranslation("depositinput");

        // DepositOutput
        public static string DepositOutput => GetTranslation("depositoutput");

        // ListENU
        public static string ListENU => GetTranslation("listenu");

        // InitialDeposit
        public static string InitialDeposit => GetTranslation("initialdeposit");

        // WithdrawDeposit
        public static string WithdrawDeposit => GetTranslation("withdrawdeposit");

        // InitialDepositAlreadyInput
        public static string InitialDepositAlreadyInput => GetTranslation("initialdepositalreadyinput");

        // CancelDocumentAndCreateInvoice
        public static string CancelDocumentAndCreateInvoice => GetTranslation("canceldocumentandcreateinvoice");

        // CancelDocumentCreateInvoiceAndCopy
        public static string CancelDocumentCreateInvoiceAndCopy => GetTranslation("canceldocumentcreateinvoiceandcopy");

        // ConfirmCancelInvoice
        public static string ConfirmCancelInvoice => GetTranslation("confirmcancelinvoice");

        // ValidatorComment
        public static string ValidatorComment => GetTranslation("validatorcomment");

        // WriteComment
        public static string WriteComment => GetTranslation("writecomment");

        // PartialCancelInvoice
        public static string PartialCancelInvoice => GetTranslation("partialcancelinvoice");

        // PartialCancelOrder
        public static string PartialCancelOrder => GetTranslation("partialcancelorder");

        // CreateNewDocument
        public static string CreateNewDocument => GetTranslation("createnewdocument");

        // FirstPerson
        public static string FirstPerson => GetTranslation("firstperson");

        // PriceItemWrongInputMessage
        public static string PriceItemWrongInputMessage => GetTranslation("priceitemwronginputmessage");

        // TransferLinkedDocument
        public static string TransferLinkedDocument => GetTranslation("transferlinkeddocument");

        // DeleteConnectionsWithOrder
        public static string DeleteConnectionsWithOrder => GetTranslation("deleteconnectionswithorder");

        // PayOrderStatusChangedInfo
        public static string PayOrderStatusChangedInfo => GetTranslation("payorderstatuschangedinfo");

        // ValidationModalError
        public static string ValidationModalError => GetTranslation("validationmodalerror");

        // FiscalizationFailedIdentWithoutMeasUnit
        public static string FiscalizationFailedIdentWithoutMeasUnit => GetTranslation("fiscalizationfailedidentwithoutmeasunit");

        // InvoiceIdentNegativeQuantityError
        public static string InvoiceIdentNegativeQuantityError => GetTranslation("invoiceidentnegativequantityerror");

        // Redirect
        public static string Redirect => GetTranslation("redirect");

        // AbsenceTo
        public static string AbsenceTo => GetTranslation("absenceto");

        // EnteredQuantityIsTooLarge
        public static string EnteredQuantityIsTooLarge => GetTranslation("enteredquantityistoolarge");

        // EnteredQuantityIsNegative
        public static string EnteredQuantityIsNegative => GetTranslation("enteredquantityisnegative");

        // CrossSection
        public static string CrossSection => GetTranslation("crosssection");

        // PrintingError
        public static string PrintingError => GetTranslation("printingerror");

        // Print29X
        public static string Print29X => GetTranslation("print29x");

        // Print29Y
        public static string Print29Y => GetTranslation("print29y");

        // Print29Z
        public static string Print29Z => GetTranslation("print29z");

        // AllowZeroSumDocument
        public static string AllowZeroSumDocument => GetTranslation("allowzerosumdocument");

        // SumDocumentIsZero
        public static string SumDocumentIsZero => GetTranslation("sumdocumentiszero");

        // MissingBusinessProcessToAddClaim
        public static string MissingBusinessProcessToAddClaim => GetTranslation("missingbusinessprocesstoaddclaim");

        // MissingBusinessProcessToAddClaimDesc
        public static string MissingBusinessProcessToAddClaimDesc => GetTranslation("missingbusinessprocesstoaddclaimdesc");

        // ImportPredefinedBusinessProcessWithID
        public static string ImportPredefinedBusinessProcessWithID => GetTranslation("importpredefinedbusinessprocesswithid");

        // FirstAndThirdPersonOnDocumentsDontMatch
        public static string FirstAndThirdPersonOnDocumentsDontMatch => GetTranslation("firstandthirdpersonondocumentsdontmatch");

        // InvoicePrint2OE
        public static string InvoicePrint2OE => GetTranslation("invoiceprint2oe");

        // ProductAlreadyInUse
        public static string ProductAlreadyInUse => GetTranslation("productalreadyinuse");

        // InvoicePrint241
        public static string InvoicePrint241 => GetTranslation("invoiceprint241");

        // InvoicePrint2IS
        public static string InvoicePrint2IS => GetTranslation("invoiceprint2is");

        // InvoicePrint2IT
        public static string InvoicePrint2IT => GetTranslation("invoiceprint2it");

        // InvoicePrint2IU
        public static string InvoicePrint2IU => GetTranslation("invoiceprint2iu");

        // Model
        public static string Model => GetTranslation("model");

        // Blockade
        public static string Blockade => GetTranslation("blockade");

        // LoginBlocked
        public static string LoginBlocked => GetTranslation("loginblocked");

        // BlueNumber
        public static string BlueNumber => GetTranslation("bluenumber");

        // PayOrderDebtorAcct1Rs
        public static string PayOrderDebtorAcct1Rs => GetTranslation("payorderdebtoracct1rs");

        // PaymentCode
        public static string PaymentCode => GetTranslation("paymentcode");

        // PayOrderDebtorAcct3Rs
        public static string PayOrderDebtorAcct3Rs => GetTranslation("payorderdebtoracct3rs");

        // PaymentPurpose
        public static string PaymentPurpose => GetTranslation("paymentpurpose");

        // PayOrderSubjAcctRs
        public static string PayOrderSubjAcctRs => GetTranslation("payordersubjacctrs");

        // CreditorAcct3Rs
        public static string CreditorAcct3Rs => GetTranslation("creditoracct3rs");

        // PIBLengthValidationError
        public static string PIBLengthValidationError => GetTranslation("piblengthvalidationerror");

        // PIBLengthValidationErrorCG
        public static string PIBLengthValidationErrorCG => GetTranslation("piblengthvalidationerrorcg");

        // SubjectPIBError
        public static string SubjectPIBError => GetTranslation("subjectpiberror");

        // CodelistSubjectBuyerPIBError
        public static string CodelistSubjectBuyerPIBError => GetTranslation("codelistsubjectbuyerpiberror");

        // CodelistSubjectBuyer
        public static string CodelistSubjectBuyer => GetTranslation("codelistsubjectbuyer");

        // CodelistSubjectBuyerPIB
        public static string CodelistSubjectBuyerPIB => GetTranslation("codelistsubjectbuyerpib");

        // InvoicePrint2OA
        public static string InvoicePrint2OA => GetTranslation("invoiceprint2oa");

        // InvoicePrint2OG
        public static string InvoicePrint2OG => GetTranslation("invoiceprint2og");

        // InvoicePrint2S2
        public static string InvoicePrint2S2 => GetTranslation("invoiceprint2s2");

        // InvoicePrint2OQ
        public static string InvoicePrint2OQ => GetTranslation("invoiceprint2oq");

        // InvoicePrint2OT
        public static string InvoicePrint2OT => GetTranslation("invoiceprint2ot");

        // InvoicePrint140
        public static string InvoicePrint140 => GetTranslation("invoiceprint140");

        // SelectAll
        public static string SelectAll => GetTranslation("selectall");

        // Jobs
        public static string Jobs => GetTranslation("jobs");

        // NewWorkingPlace
        public static string NewWorkingPlace => GetTranslation("newworkingplace");

        // ParentWorkPlace
        public static string ParentWorkPlace => GetTranslation("parentworkplace");

        // NameLonger
        public static string NameLonger => GetTranslation("namelonger");

        // BasicJobInformation
        public static string BasicJobInformation => GetTranslation("basicjobinformation");

        // WorkPlaceInUse
        public static string WorkPlaceInUse => GetTranslation("workplaceinuse");

        // ForgotPasswordWrongEmail
        public static string ForgotPasswordWrongEmail => GetTranslation("forgotpasswordwrongemail");

        // WrongTaxNumber
        public static string WrongTaxNumber => GetTranslation("wrongtaxnumber");

        // PayOrderDebtorAcct1Mk
        public static string PayOrderDebtorAcct1Mk => GetTranslation("payorderdebtoracct1mk");

        // PayOrderDebtorAcct3Mk
        public static string PayOrderDebtorAcct3Mk => GetTranslation("payorderdebtoracct3mk");

        // DebitorMk
        public static string DebitorMk => GetTranslation("debitormk");

        // PaymentCodeMk
        public static string PaymentCodeMk => GetTranslation("paymentcodemk");

        // PaymentPurposeMk
        public static string PaymentPurposeMk => GetTranslation("paymentpurposemk");

        // PaymentSubjectMk
        public static string PaymentSubjectMk => GetTranslation("paymentsubjectmk");

        // PayOrderSubjAcctMk
        public static string PayOrderSubjAcctMk => GetTranslation("payordersubjacctmk");

        // CreditorAcct3Mk
        public static string CreditorAcct3Mk => GetTranslation("creditoracct3mk");

        // PaymentCreditorMk
        public static string PaymentCreditorMk => GetTranslation("paymentcreditormk");

        // PacOrdersIncomplete
        public static string PacOrdersIncomplete => GetTranslation("pacordersincomplete");

        // OrderAssociatedCashExpenditureOrTransfer
        public static string OrderAssociatedCashExpenditureOrTransfer => GetTranslation("orderassociatedcashexpenditureortransfer");

        // OrderDeleteNotLastDocumentFiscalization
        public static string OrderDeleteNotLastDocumentFiscalization => GetTranslation("orderdeletenotlastdocumentfiscalization");

        // DocumentAlreadyFiscalizedDeleteNotPossible
        public static string DocumentAlreadyFiscalizedDeleteNotPossible => GetTranslation("documentalreadyfiscalizeddeletenotpossible");

        // PermissionForDeleteMissing
        public static string PermissionForDeleteMissing => GetTranslation("permissionfordeletemissing");

        // DocumentTransferredToDocumentationDeleteNotPossible
        public static string DocumentTransferredToDocumentationDeleteNotPossible => GetTranslation("documenttransferredtodocumentationdeletenotpossible");

        // OrderIdentTransferredOnWorkOrder
        public static string OrderIdentTransferredOnWorkOrder => GetTranslation("orderidenttransferredonworkorder");

        // OrderTransferredOnWorkOrder
        public static string OrderTransferredOnWorkOrder => GetTranslation("ordertransferredonworkorder");

        // OrderIdentTransferredOnWorkOrderConfirm
        public static string OrderIdentTransferredOnWorkOrderConfirm => GetTranslation("orderidenttransferredonworkorderconfirm");

        // OrderIdentChangeNotAllowed
        public static string OrderIdentChangeNotAllowed => GetTranslation("orderidentchangenotallowed");

    }
}
}
