using System;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A set of system modules settings, single row in a data base.
    /// </summary>
    public class VpaSysParam
    {
        /// <summary>
        /// Date of making the current accounting entries open.
        /// </summary>
        public DateTime? AdGldateOpen { get; set; }
        /// <summary>
        /// Salesman, when buying, he takes up the account.
        /// </summary>
        public string AcGlacctBuy { get; set; }
        /// <summary>
        /// A supervisor taking up his account when buying.
        /// </summary>
        public string AcGlacctSup { get; set; }
        /// <summary>
        /// Prefix - BankPrimary - a combination of transaction accounts of customers and suppliers where bank transactions are recorded.
        /// </summary>
        public string AcBankPrimaryPrefix { get; set; }
        /// <summary>
        /// A suffix - BankPrimary - a combination of transaction accounts of customers and suppliers where bank transactions are recorded.
        /// </summary>
        public string AcBankPrimarySufix { get; set; }
        /// <summary>
        /// Rounding level for position value.
        /// </summary>
        public decimal AnRoundT { get; set; }
        /// <summary>
        /// Home currency.
        /// </summary>
        public string AcPrimCurrency { get; set; }
        /// <summary>
        /// Country, for example. RH.
        /// </summary>
        public string AcCountry { get; set; }
        /// <summary>
        /// VAT code without VAT related to incoming invoices.
        /// </summary>
        public string AcVatcodeWithoutTaxInc { get; set; }
        /// <summary>
        /// 	VAT code without VAT related to issued invoices.
        /// </summary>
        public string AcVatcodeWithoutTaxOut { get; set; }
        /// <summary>
        /// Default number of days for offer value.
        /// </summary>
        public int AnDefDaysForOrderValid { get; set; }
        /// <summary>
        /// Time of last data change.
        /// </summary>
        public DateTime? AdTimeChg { get; set; }
        /// <summary>
        /// User making last data change.
        /// </summary>
        public int? AnUserChg { get; set; }
        /// <summary>
        /// Owner company. Related to Subj.Code field.
        /// </summary>
        public string AcOurCompany { get; set; }
        /// <summary>
        /// Navigation to the THeSetSubj row keyed by AcOurCompany. It is filled only when the query
        /// loads it, for example with Include. It stays null when AcOurCompany is null or matches
        /// no row.
        /// </summary>
        [ForeignKey("AcOurCompany")]
        public THeSetSubj AcOurCompanyNavigation { get; set; }
        /// <summary>
        /// Direct cost coefficient.
        /// </summary>
        public decimal AnDirectCost { get; set; }
        /// <summary>
        /// Price bank prefix.
        /// </summary>
        public string AcBankPricePrefix { get; set; }
        /// <summary>
        /// Price bank suffix.
        /// </summary>
        public string AcBankPriceSufix { get; set; }
        /// <summary>
        /// Calculation of item prices owned according to the purchase price inventory.
        /// </summary>
        public string AcMakeCalc { get; set; }
        /// <summary>
        /// A price the items calculated from the purchase prices of the inventoryyou should set to zero if calculate the basis is Service.
        /// </summary>
        public string AcRewOfCalcSalePrice { get; set; }
        /// <summary>
        /// Order price is recalculated of base price on offer date, if order posting.
        /// </summary>
        public string AcOrderPricePrStCalc { get; set; }
        /// <summary>
        /// Item price is recalculated of sets base price on offer date, if invoice posting.
        /// </summary>
        public string AcCalcPriceItemPrSt { get; set; }
        /// <summary>
        /// percentage of input tax deductibility.
        /// </summary>
        public decimal AnPerVatforDeviaInPrice { get; set; }
        /// <summary>
        /// Point model for social security.
        /// </summary>
        public string AcModel { get; set; }
        /// <summary>
        /// Position consignment note identifier.
        /// </summary>
        public string AcConsig { get; set; }
        /// <summary>
        /// The name of price level0.
        /// </summary>
        public string AcPrice0 { get; set; }
        /// <summary>
        /// The name of price level1.
        /// </summary>
        public string AcPrice1 { get; set; }
        /// <summary>
        /// The name of the price level2.
        /// </summary>
        public string AcPrice2 { get; set; }
        /// <summary>
        /// The name of the price level3.
        /// </summary>
        public string AcPrice3 { get; set; }
        /// <summary>
        /// The name of the price level4.
        /// </summary>
        public string AcPrice4 { get; set; }
        /// <summary>
        /// The priority of price formula from the base price.
        /// </summary>
        public string AcFormulaProdSt { get; set; }
        /// <summary>
        /// The priority of the price rate formula from the euro.
        /// </summary>
        public string AcFormulaPriceRate { get; set; }
        /// <summary>
        /// The priority of the price formula from the purchase price.
        /// </summary>
        public string AcFormulaBuyPrice { get; set; }
        /// <summary>
        /// It is limited to the editing of Accounting clerk field in documents issued.
        /// </summary>
        public string AcIsClerkChangble { get; set; }
        /// <summary>
        /// Current production issue warehouse.
        /// </summary>
        public string AcStockForMadeItems { get; set; }
        /// <summary>
        /// The basis for calculating special prices.
        /// </summary>
        public string AcSpcalcBase { get; set; }
        /// <summary>
        /// Automatically authorize data downloads on a date from the date field will only be automatically when importing by webapi.
        /// </summary>
        public DateTime? AdAuthorDateIn { get; set; }
        /// <summary>
        /// When entering new documents to automatically calculate the invoice due date according to the terms of payment.
        /// </summary>
        public string AcAutoDateCtrlOnEntry { get; set; }
        /// <summary>
        /// When entering new documents, automatically fills in the reference from the customer or supplier.
        /// </summary>
        public string AcFillRefFromSubj { get; set; }
        /// <summary>
        /// Method of calculating distributed characteristics
        /// </summary>
        public string AcWayOfCalcDist { get; set; }
        /// <summary>
        /// Issued offer document type
        /// </summary>
        public string AcWodocType { get; set; }
        /// <summary>
        /// Kit articles are forwarded within the offer document into retransmission with the amount of (Yes / No)
        /// </summary>
        public string AcSetOfItem { get; set; }
        /// <summary>
        /// Prefix - duty bank - combination of a duty accounts in which ligatures costs are recognised.
        /// </summary>
        public string AcBankDutyPrefix { get; set; }
        /// <summary>
        /// Suffix - duty bank - combination of a duty accounts in which ligatures costs are recognised.
        /// </summary>
        public string AcBankDutySufix { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldSa { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldSb { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldSc { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldNa { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldNb { get; set; }
        /// <summary>
        /// Foreign exchange transaction purpose, first row - purchase.
        /// </summary>
        public string AcPopayPurpose1 { get; set; }
        /// <summary>
        /// Foreign exchange transaction purpose, first line - conversion.
        /// </summary>
        public string AcPopayPurpose2 { get; set; }
        /// <summary>
        /// Foreign exchange transaction purpose, second line - conversion.
        /// </summary>
        public string AcPopayPurpose3 { get; set; }
        /// <summary>
        /// Creditor name in payment foreign exchange first line.
        /// </summary>
        public string AcPocreditr1 { get; set; }
        /// <summary>
        /// Creditor name in payment foreign exchange second line.
        /// </summary>
        public string AcPocreditr2 { get; set; }
        /// <summary>
        /// Creditor address in payment for foreign exchange transaction first row.
        /// </summary>
        public string AcPocode1 { get; set; }
        /// <summary>
        /// Creditor address in payment for foreign exchange transaction second line.
        /// </summary>
        public string AcPocode2 {get; set;}
        /// <summary>
        /// Creditor address in payment for foreign exchange transaction third row.
        /// </summary>
        public string AcPocode3 { get; set; }
        /// <summary>
        /// The bank account of the creditor to pay the first line.
        /// </summary>
        public string AcPobankAcctCreditr1 { get; set; }
        /// <summary>
        /// The bank account of the creditor to pay the second line.
        /// </summary>
        public string AcPobankAcctCreditr2 { get; set; }
        /// <summary>
        /// The bank account of the creditor to pay the third line.
        /// </summary>
        public string AcPobankAcctCreditr3 { get; set; }
        /// <summary>
        /// After checking the balance: No - posting is impossible if the invoice is above the value of payroll, Yes - posting is possible if the invoice is above  the value of payroll.
        /// </summary>
        public string AcPowrtPayrPost { get; set; }
        /// <summary>
        /// When entering a new payment on the buyer's side, the base document values can be used to fill in the Document no., Date and Sum fields.
        /// </summary>
        public string AcPofillIntDocToRef { get; set; }
        /// <summary>
        /// Sales prices are  released on a separate account when making sales.
        /// </summary>
        public string AcSeparSaleCalc { get; set; }
        /// <summary>
        /// Number of decimal places for the values.
        /// </summary>
        public int? AnDecPlacesValue { get; set; }
        /// <summary>
        /// The number of quantity fileds in the article code.
        /// </summary>
        public int AnQtyInCodeLen { get; set; }
        /// <summary>
        /// Current unit in the article code. If the quantity code does not change, empty value.
        /// </summary>
        public string AcQtyInCodeCont { get; set; }
        /// <summary>
        /// Print an address when shipping the order.
        /// </summary>
        public string AcPrnSubjAdressOrder { get; set; }
        /// <summary>
        /// Recalculate the purchase price when issuing a document.
        /// </summary>
        public string AcItemCalcPrStPrice { get; set; }
        /// <summary>
        /// Kit articles to the bottom of the issued delivery notes (Y / N).
        /// </summary>
        public string AcSetsItemSrchSubjCode { get; set; }
        /// <summary>
        /// Current option for numbering the evidence and the value to which it applies.
        /// </summary>
        public string AcDutySerialNo { get; set; }
        /// <summary>
        /// Number of decimal places in amounts.
        /// </summary>
        public int AnDecPlacesPrice { get; set; }
        /// <summary>
        /// Number of decimal places in quantities.
        /// </summary>
        public int AnDecPlacesQty { get; set; }
        /// <summary>
        /// Content conversion factor - the values Yes / No.
        /// </summary>
        public string AcItemContFaktor { get; set; }
        /// <summary>
        /// Method of calculating distributed characteristics by sum.
        /// </summary>
        public string AcWayOfCalcDistSum { get; set; }
        /// <summary>
        /// Conversion factor - manual / automatic - calculation from the article code.
        /// </summary>
        public string AcItemMethCalcUm2qntty { get; set; }
        /// <summary>
        /// Conversion factor - rounding.
        /// </summary>
        public string AcItemUm2qnttyRound { get; set; }
        /// <summary>
        /// Automatically create accounting entries for confirmation of the procurement invoice.
        /// </summary>
        public string AcGlautoWrtInvoInConf { get; set; }
        /// <summary>
        /// Automatically create accounting entries for confirmation of the issued invoice.
        /// </summary>
        public string AcGlautoWrtInvoOutConf { get; set; }
        /// <summary>
        /// Kit of items at the pressing of the issued deliveries (Yes / No).
        /// </summary>
        public string AcSetsItemPrnSubjCode { get; set; }
        /// <summary>
        /// The advance payment on incoming invoices account.
        /// </summary>
        public string AcGlacctAdv { get; set; }
        /// <summary>
        /// Document value rounding (N - none, A - mathematical, D - downwards, G - upwards / applied value).
        /// </summary>
        public decimal AnRoundValue { get; set; }
        /// <summary>
        /// Quantity rounding (N - none, A - mathematical, D - downwards, G - upwards).
        /// </summary>
        public decimal AnRoundQntty { get; set; }
        /// <summary>
        /// Price rounding (N - none, A - mathematical, D - downwards, G - upwards).
        /// </summary>
        public decimal AnRoundPrice { get; set; }
        /// <summary>
        /// The minimum length of the password for connecting to the application.
        /// </summary>
        public int AnMinLenOfPassword { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldSd { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldSe { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldNc { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldNd { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldNe { get; set; }
        /// <summary>
        /// The length of the inventory card number - minimum 1, maximum last two digits of Pantheon.
        /// </summary>
        public int AnGenerItemNoLen { get; set; }
        /// <summary>
        /// Inventory constants in the item number.
        /// </summary>
        public string AcGenerItemNoConst { get; set; }
        /// <summary>
        /// Inventory item field number field.
        /// </summary>
        public string AcGenerItemNoField { get; set; }
        /// <summary>
        /// Length of the inventory field for the inventory card number.
        /// </summary>
        public int AnGenerItemNoFieldLen { get; set; }
        /// <summary>
        /// Length of the last inventory item that applies when generating a new code.
        /// </summary>
        public int AnGenerItemNoField2Len { get; set; }
        /// <summary>
        /// The length of the person number - the minimum 1, the maximum last three digits of Ident.
        /// </summary>
        public int AnGenerSubjNoLen { get; set; }
        /// <summary>
        /// Ident's constants in the person number.
        /// </summary>
        public string AcGenerSubjNoConst { get; set; }
        /// <summary>
        /// Person number from Ident.
        /// </summary>
        public string AcGenerSubjNoField { get; set; }
        /// <summary>
        /// The length of the control field for the person number code.
        /// </summary>
        public int AnGenerSubjNoFieldLen { get; set; }
        /// <summary>
        /// Calculating in advance in the procurement bill under the due-in-days.
        /// </summary>
        public string AcCalcInvoInFallDue { get; set; }
        /// <summary>
        /// Calculating in advance in the issued invoice under the due-in-days.
        /// </summary>
        public string AcCalcInvoOutFallDue { get; set; }
        /// <summary>
        /// Automatically changes the invoice accounting date to today's date when posting an bill.
        /// </summary>
        public string AcAutoPostDateDocInvoOut { get; set; }
        /// <summary>
        /// Automatically changes the invoice accounting date to today's date, when the procurement bill is posted.
        /// </summary>
        public string AcAutoPostDateDocInvoIn { get; set; }
        /// <summary>
        /// Last match number. When saving a new match, 1 is setted. At the m-reciever in the jobs, you can adjust before importing some other number (free from 1). When Pantheon is running, this value is a new value in the match number.
        /// </summary>
        public int AnLastSetOff { get; set; }
        /// <summary>
        /// The members from here to AcOrderPrStIsRound carry no description, so only their types
        /// are fixed by the model. Each type must match its view column, or reading the settings
        /// row fails.
        /// </summary>
        public string AcChaPrStIdent { get; set; }
        public string AcDutyCalcMeth { get; set; }
        /// <summary>
        /// Non-nullable decimal, like the other rounding members. A null in this column makes
        /// reading the row fail instead of yielding a default.
        /// </summary>
        public decimal AnRoundDim { get; set; }
        public string AcItemEanfield { get; set; }
        public string AcItemEanconst { get; set; }
        public string AcItemEancheck { get; set; }
        /// <summary>
        /// Holds an integer despite the Ac prefix that marks text members elsewhere in this class.
        /// The view column must be numeric for the row to be read.
        /// </summary>
        public int AcItemEantype {get; set;}
        /// <summary>
        /// Mirrors AcItemEanconst, AcItemEanfield, AcItemEancheck and AcItemEantype in type, one
        /// for one: three strings and one int.
        /// </summary>
        public string AcItemCodeEanconst { get; set; }
        public string AcItemCodeEanfield { get; set; }
        public string AcItemCodeEancheck { get; set; }
        /// <summary>
        /// Integer, like AcItemEantype, despite the Ac prefix.
        /// </summary>
        public int AcItemCodeEantype { get; set; }
        public string AcOrderPrStIsRound { get; set; }
        /// <summary>
        /// Calculation the cover for the procurement bill of the actual exchange rate.
        /// </summary>
        public string AcCalcInvoInFxrate { get; set; }
        /// <summary>
        /// Filling the values of elaborator in orders.
        /// </summary>
        public string AcOrderFillMethClerk { get; set; }
        /// <summary>
        /// AcLinkDoc1FillCtrl and AcLinkDoc2FilCtrl differ in spelling, with Fill against Fil. Code
        /// and mappings must use each name exactly as written.
        /// </summary>
        public string AcLinkDoc1FillCtrl { get; set; }
        public string AcLinkDoc2FilCtrl { get; set; }
        /// <summary>
        /// Nullable date. Code comparing document dates against this bound has to handle a missing
        /// value before comparing.
        /// </summary>
        public DateTime? AdMoveOpenDate { get; set; }
        /// <summary>
        /// Nullable like AdMoveOpenDate, and set independently of it. Nothing in the model keeps
        /// the two dates in order.
        /// </summary>
        public DateTime? AdGldateClose { get; set; }
        public string AcComment { get; set; }
        public string AcOrderContStock { get; set; }
        public string AcWoownPriceType { get; set; }
        /// <summary>
        /// The minimum price as % (min markup checked at the issued invoice).
        /// </summary>
        public decimal AnAcctMinProfMargin { get; set; }
        /// <summary>
        /// When a production invoice is confirmed in the invoice against a wage surplus at the job, it is recorded.
        /// </summary>
        public string AcProdToSlryDbname { get; set; }
        /// <summary>
        /// A type of accounting document when closing the book.
        /// </summary>
        public string AcGldocTypeClose { get; set; }
        /// <summary>
        /// A type of accounting document when opening the book.
        /// </summary>
        public string AcGldocTypeOpen { get; set; }
        /// <summary>
        /// Value of the maximum /  minimum key: N / &lt;key&gt;
        /// </summary>
        public int AnMaxMinKey { get; set; }
        /// <summary>
        /// State of accounting ledgers (N - no changes, C - open, O - regardless of the current date, L - in the week of its margins).
        /// </summary>
        public string AcAcctOpenState { get; set; }
        /// <summary>
        /// Input accounting ledgers approved when they are closed.
        /// </summary>
        public string AcMovePosapprClose { get; set; }
        /// <summary>
        /// Order approver (Individual / All users by inventory).
        /// </summary>
        public string AcRmasrchBuyerOnSn { get; set; }
        /// <summary>
        /// Text members continuing the AcFieldS and AcFieldN series documented above.
        /// </summary>
        public string AcFieldSf { get; set; }
        public string AcFieldSg { get; set; }
        public string AcFieldNf { get; set; }
        public string AcFieldNg { get; set; }
        /// <summary>
        /// A separate member from AcIdentAnySrch further down. The two names differ only by Select.
        /// </summary>
        public string AcIdentAnySelectSrch { get; set; }
        /// <summary>
        /// Distinct from AcIdentLookUpIdent and AcIdentLookUpName further down. Both pairs are read
        /// independently.
        /// </summary>
        public string AcIdentLookUpSelectIdent { get; set; }
        public string AcIdentLookUpSelectName { get; set; }
        /// <summary>
        /// One LookUp member for each text field letter from Sa to Sg. The Sh to Sj LookUp members
        /// follow later with their own comments.
        /// </summary>
        public string AcFieldSalookUp { get; set; }
        public string AcFieldSblookUp { get; set; }
        public string AcFieldSclookUp { get; set; }
        public string AcFieldSdlookUp { get; set; }
        public string AcFieldSelookUp { get; set; }
        public string AcFieldSflookUp { get; set; }
        public string AcFieldSglookUp { get; set; }
        /// <summary>
        /// The bookkeeping records of debtor subtitled job to which invoice is forwarded.
        /// </summary>
        public string AcGlrecOfDebtSetOfWork { get; set; }
        /// <summary>
        /// The bookkeeping records of creditor subtitled job to which  invoice is forwarded.
        /// </summary>
        public string AcGlrecOfDebtSetOfWorkCall { get; set; }
        /// <summary>
        /// The bookkeeping records of subtitled document to which item is forwarded.
        /// </summary>
        public string AcGlrecOfDebtSetOfDoc { get; set; }
        /// <summary>
        /// The bookkeeping records of subtitled document to which auxiliary account is forwarded.
        /// </summary>
        public string AcGlrecOfDebtSetOfGarnish { get; set; }
        /// <summary>
        /// Numeric field.
        /// </summary>
        public decimal AnFieldPna { get; set; }
        /// <summary>
        /// The number of unsettled positions for procurement and liabilities.
        /// </summary>
        public int AnContBuyUnsettled { get; set; }
        /// <summary>
        /// Numeric field.
        /// </summary>
        public decimal AnFieldPnb { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldNh { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldNi { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldNj { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldSi { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldSh { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldSj { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldShlookUp { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldSilookUp { get; set; }
        /// <summary>
        /// Text field.
        /// </summary>
        public string AcFieldSjlookUp { get; set; }
        /// <summary>
        /// Maximum number of ligatures within the invoice.
        /// </summary>
        public int AnMaxNoOfInstall { get; set; }
        /// <summary>
        /// The default delay between the date of the issued invoice and the date of the automatic ligature.
        /// </summary>
        public int AnInstallDefDelay { get; set; }
        /// <summary>
        /// The default value for the type of automatic ligature, one date.
        /// </summary>
        public int AnInstallDefType { get; set; }
        /// <summary>
        /// Type of supplier status document for which is a status ordered.
        /// </summary>
        public string AcOrderStatusToDispDoc { get; set; }
        /// <summary>
        /// When an order containing an inventory that has already been ordered, it does not disable the order and shows a warning and changes status to the followe value if it's set.
        /// </summary>
        public string AcOrderToDispDocDefStatus { get; set; }
        /// <summary>
        /// Invoices are automatically transferred as a transaction agreement involving order matching.
        /// </summary>
        public string AcGltrvlOrdPostSett { get; set; }
        /// <summary>
        /// VAT code used in incoming and outcoming invoice.
        /// </summary>
        public string AcVatcodeDefault { get; set; }
        /// <summary>
        /// Invoice of procurement without control of the tax level - YES.
        /// </summary>
        public string AcInputWithoutSpctrl { get; set; }
        /// <summary>
        /// The date from which the issued or purchase invoice is no longer checked with the tax level.
        /// </summary>
        public DateTime? AdInputWithoutSpctrlDate { get; set; }
        /// <summary>
        /// Automatically assigns expense costs to purchase invoices based on an value autopost.
        /// </summary>
        public string AcAutoPostSellDeptCostDrv { get; set; }
        /// <summary>
        /// Inputs to Accounting automatically assign production expense driver to the perimeter based on the value entered.
        /// </summary>
        public string AcAutoPostRecvDeptCostDrv { get; set; }
        /// <summary>
        /// Kit item prices in docs where items are copied as a charge is changed with the amount from item.
        /// </summary>
        public string AcSetsItemChRtprice { get; set; }
        /// <summary>
        /// Filling at the order from a sales order (which is not verified: All / Accepted).
        /// </summary>
        public string AcWofromBuyOrdType { get; set; }
        /// <summary>
        /// Inputs to Accounting - event to recalculate the price of the posting document.
        /// </summary>
        public string AcMovePospricePocr { get; set; }
        /// <summary>
        /// Calculation of the cover for the invoice which is issued from the current exchange rate.
        /// </summary>
        public string AcCalcInvoOutFxrate { get; set; }
        public string AcPrnPostCodesCountryDelim { get; set; }
        public string AcPrnPostCodesSeqNoDelim { get; set; }
        /// <summary>
        /// Nullable date, separate from AdMoveOpenDate. Each bound has to be checked for null on
        /// its own.
        /// </summary>
        public DateTime? AdMoveNonMatOpenDate { get; set; }
        public string AcPrnPostCodeType { get; set; }
        public string AcGlcloseOnDeptCostDrv { get; set; }
        public string AcGlcloseOnDeptCostDrvV { get; set; }
        public string AcGlautoWrtConfInvoCons { get; set; }
        public string AcOrderReserv { get; set; }
        public string AcFillSalesCond { get; set; }
        public string AcAutoKnjFadeptCostDr { get; set; }
        /// <summary>
        /// Each length is a nullable byte, so it lies between 0 and 255 when present. Arithmetic on
        /// it promotes to int, and the result needs a cast to be stored back.
        /// </summary>
        public byte? AnDocKeyLenYear { get; set; }
        public byte? AnDocKeyLenDocType { get; set; }
        public byte? AnDocKeyLenNumber { get; set; }
        /// <summary>
        /// Icon that is visible in Pantheon app.
        /// </summary>
        public byte[] AcCompanyImage { get; set; }
        /// <summary>
        /// Raw image bytes loaded with every full read of the row. Queries that need only a few
        /// settings can project them out to avoid carrying the image.
        /// </summary>
        public byte[] AcCustomLogoImage { get; set; }
        public string AcIdentLookUpName { get; set; }
        public string AcIdentLookUpIdent { get; set; }
        public string AcIdentAnySrch { get; set; }
        public string AcCompanyPrtTextB { get; set; }
        public string AcCompanyPrtTextA { get; set; }
        /// <summary>
        /// Sits beside AcBankPrimaryPrefix and AcBankPrimarySufix. All three are independent
        /// strings, and nothing in this model keeps them consistent. The same holds for AcBankPrice
        /// and AcBankDuty.
        /// </summary>
        public string AcBankPrimary { get; set; }
        public string AcBankPrice { get; set; }
        public string AcBankDuty { get; set; }
        /// <summary>
        /// The lengths in this group are nullable, unlike AnGenerItemNoLen and AnGenerSubjNoLen. A
        /// null has to be handled before any of them is used as a length.
        /// </summary>
        public int? AnGenerPmnoLen { get; set; }
        public string AcGenerPmnoConst { get; set; }
        public string AcGenerPmnoField { get; set; }
        public int? AnGenerPmnoFieldLen { get; set; }
        public int? AnGenerPmnameNoLen { get; set; }
        public string AcGenerPmnameNoConst { get; set; }
        public string AcGenerPmnameNoField { get; set; }
        public int? AnGenerPmnameNoFieldLen { get; set; }
        public string AcRefNoType { get; set; }
        public string AcRefNoFormat { get; set; }
        public string AcVatcodeFlatRate { get; set; }
        public string AcStockNewRecord { get; set; }
        public string AcCheckVatNo { get; set; }
        public string AcChgOrdDelDl { get; set; }
        public string AcPrnCompAddressOrder { get; set; }
        public string AcPrnSubjAddressOrder { get; set; }
        public string AcDocKeyType { get; set; }
        public string AcClassifInf { get; set; }
        public string AcIsObligRefFromSubj { get; set; }
        public string AcGlautoWrtCashRegConf { get; set; }
        public string AcTransportCalcType { get; set; }
        /// <summary>
        /// Non-nullable int, so a null in the column fails the read.
        /// </summary>
        public int AnOirecordCount { get; set; }
        /// <summary>
        /// Nullable, so null and 0 are distinct here. A size check has to decide what a missing
        /// limit means.
        /// </summary>
        public int? AnIdentMaxPicSize { get; set; }
        public string AcPriorityTouchProfile { get; set; }
        public string AcDroe { get; set; }
        public string AcOrderAcctFromStatus { get; set; }
        public string AcOrderAcctToStatus { get; set; }
        public string AcOrderAcctStatusAcct { get; set; }
        public string AcFieldDa { get; set; }
        public string AcFieldDb { get; set; }
        public string AcFieldDc { get; set; }
        public string AcFieldDd { get; set; }
        public string AcAutoInputSubj { get; set; }
        public string AcAutoInputSubjType { get; set; }
        /// <summary>
        /// Nullable integer despite the Ac prefix. It is the only numeric member of the
        /// AcAutoInputSubj group.
        /// </summary>
        public int? AcAutoInputSubjLen { get; set; }
        public string AcAutoInputSubjVat { get; set; }
        public string AcAutoInputSubjRegNo { get; set; }
        public string AcSetSubjRequiredFields { get; set; }
        public string AcTransPickList { get; set; }
        public string AcSysLogEventsEnabled { get; set; }
        public string AcIsMasterShareCb { get; set; }
        public string AcFillFullNameTo { get; set; }
        public string AcFillShortNameTo { get; set; }
        /// <summary>
        /// These three counts are non-nullable ints, so the column must never be null. A value of 0
        /// is a value the row carries, not an absent setting.
        /// </summary>
        public int AnPassEntropy { get; set; }
        public int AnPassValidDays { get; set; }
        public int AnPassValidDaysChk { get; set; }
        public string AcCalcExciseSi { get; set; }
        public string AcPdfexportEmbeddedFonts { get; set; }
        public string AcOrderAcctOblig { get; set; }
        public string AcVatcodeWithoutTaxOutSt { get; set; }
        public string AcBakPassword { get; set; }
        public string AcMaps { get; set; }
        public string AcFiscalSupervisor { get; set; }
        /// <summary>
        /// Both fiscal dates are nullable and independent. Nothing here orders AdFiscalDateNew
        /// after AdFiscalDate.
        /// </summary>
        public DateTime? AdFiscalDate { get; set; }
        public DateTime? AdFiscalDateNew { get; set; }
        /// <summary>
        /// Nullable whole number of hours. It must be checked for null before being added to a
        /// date.
        /// </summary>
        public int? AnFiscalDelayHours { get; set; }
        public string AcActionRebateOnly { get; set; }
        public string AcBankPdvprefix { get; set; }
        public string AcBankPdvsufix { get; set; }
        public string AcBankPdv { get; set; }
        public string AcFiscalTaxType { get; set; }
        public string AcFiscalMark1 { get; set; }
        public string AcFiscalMark2 { get; set; }
        /// <summary>
        /// Nullable date. Null when the column holds no value.
        /// </summary>
        public DateTime? AdFiscStartCounter { get; set; }
        public string AcFiscalServer { get; set; }
        public string AcLicReExport { get; set; }
        /// <summary>
        /// Non-nullable decimal, like the other rounding members.
        /// </summary>
        public decimal AnRoundReceiving { get; set; }
        public string AcItemEansnt { get; set; }
        public string AcValueToZero { get; set; }
        public string AcItemCopyPrSt { get; set; }
        public string AcFiscalCurrentUser { get; set; }
        public string AcFiscalCurrentUserPos { get; set; }
        /// <summary>
        /// Nullable date, read together with the AcDocArc strings that follow. None of them is
        /// validated against the others here.
        /// </summary>
        public DateTime? AdDocArcDate { get; set; }
        public string AcDocArcDocType { get; set; }
        public string AcDocArcMove { get; set; }
        public string AcDocArcOrder { get; set; }
        /// <summary>
        /// Non-nullable decimal, so a null in the column fails the read.
        /// </summary>
        public decimal AnRoundTfc { get; set; }
        public string AcSetSubjPriceItemToday { get; set; }
        public string AcVatduplicateNotAllowed { get; set; }
        public string AcSetItemRequiredFields { get; set; }
        public string AcValueToLastPurchPrice { get; set; }
        /// <summary>
        /// Nullable, unlike AnAcctMinProfMargin, so null and 0 stay distinct here. A missing order
        /// margin is not the same as a margin of 0.
        /// </summary>
        public decimal? AnAcctMinProfMarginOrder { get; set; }
        public string AcDocArcUpdSets { get; set; }
        public string AcDocArcEoykey { get; set; }
        /// <summary>
        /// Non-nullable decimal, separate from AnRoundValue. Each is read on its own.
        /// </summary>
        public decimal AnRoundValueOc { get; set; }
        public string AcHub3 { get; set; }
        public string AcFiscalPinclerk { get; set; }
        public string AcUseResponsiblePerson { get; set; }
        /// <summary>
        /// Non-nullable ints, unlike the nullable AnGenerPmno lengths. A null column fails the read
        /// instead of yielding null.
        /// </summary>
        public int AnGenerCdrvNoLen { get; set; }
        public string AcGenerCdrvNoConst { get; set; }
        public string AcGenerCdrvNoField { get; set; }
        public int AnGenerCdrvNoFieldLen { get; set; }
        public string AcCalcSerial { get; set; }
        /// <summary>
        /// Nullable date. Code has to check for null before comparing document dates against it.
        /// </summary>
        public DateTime? AdMoveSerialOpenDate { get; set; }
        public string AcAdvancePaymentFisc { get; set; }
        public string AcStockStartInventory { get; set; }
        public string AcVatcodeExcluded { get; set; }
        public string AcFillDeptFromPersonResp { get; set; }
        public string AcAutoFiscalise { get; set; }
        /// <summary>
        /// Non-nullable int, so 0 is a possible stored value rather than a missing one.
        /// </summary>
        public int AnFiscVersion { get; set; }
        public string AcFiscPrinter { get; set; }
        public string AcFiscInputFolder { get; set; }
        public string AcFiscOutputBackup { get; set; }
        public string AcFiscOutputFolder { get; set; }
        public string AcFiscUseGlobal { get; set; }
        public string AcUseReceiveVat { get; set; }
        /// <summary>
        /// Nullable date, independent of the other open dates in this class.
        /// </summary>
        public DateTime? AdCustMatOpenDate { get; set; }
        /// <summary>
        /// The only double in this class; the amounts elsewhere are decimal. Binary floating point
        /// cannot hold values such as 0.1 exactly, so comparing it against decimal sums needs an
        /// explicit conversion.
        /// </summary>
        public double AnForPayWarning { get; set; }
        /// <summary>
        /// Non-nullable decimal coefficient. The column must never be null.
        /// </summary>
        public decimal AnReverseChargeCoefficient { get; set; }
        public string AcVatnonResOut { get; set; }
        /// <summary>
        /// Non-nullable int, so 0 is a stored value, not an absent setting.
        /// </summary>
        public int AnDefaultDeliveryDeadline { get; set; }
        /// <summary>
        /// Non-nullable int, separate from AnFiscVersion.
        /// </summary>
        public int AnPosVersion { get; set; }
        public string AcFiscalDeviceFix { get; set; }
        public string AcRegNoDuplicateNotAllowed { get; set; }
        public string AcExternalIdcontrol { get; set; }
        public string AcGenerSubjNoConstGdpr { get; set; }
        public string AcLogGdpr { get; set; }
        public string AcTruncNotesGdpr { get; set; }
        /// <summary>
        /// Non-nullable int. A null in the column fails the read.
        /// </summary>
        public int AnReportPreviewKind { get; set; }
        public string AcUsePvvalues { get; set; }
        public string AcFiscalNoDuplicate { get; set; }
        /// <summary>
        /// Two non-nullable decimals, separate from AnRoundValue and AnRoundPrice. Each rounding
        /// member is read on its own.
        /// </summary>
        public decimal AnRoundPos { get; set; }
        public decimal AnRoundPosItem { get; set; }
    }
}
