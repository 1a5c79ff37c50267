/*
 * Plain data contracts for a document-processing web API: a document header (PaMove), its lines
 * (PaMoveItem), an item master record (PaSetItem), the settings of a document type (DocumentType),
 * and small lookup records for posts, payment methods, currencies, countries, departments,
 * document texts and one configuration setting. Every type holds only public auto-properties with
 * no logic or validation, so any caller may set any member in any order. Types link through
 * properties: an item points to its header, and a header points to its document type and payment
 * method. Numbers, flags and dates start at their defaults, while strings, objects and lists start
 * null.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// One line of a document. It has keys, quantity, price, VAT, discount, margin and currency
    /// figures. No property is derived from another, so a total such as TotalPrice or
    /// TotalPriceWithVAT holds whatever the producer stored, and the code that fills it must keep
    /// it consistent with Quantity and Price.
    /// </summary>
    public class PaMoveItem {
        public string AcKey { get; set; }

        public string InvoiceNumber { get; set; }

        public string Ident { get; set; }

        /// <summary>
        /// AnNo and Qid are plain ints that default to 0, so an unset key cannot be told apart from
        /// a stored zero.
        /// </summary>
        public int AnNo { get; set; }

        public int Qid { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Money and quantity use decimal, which works in base ten: 0.1m * 3 equals 0.3m exactly,
        /// where the same sum in double gives 0.30000000000000004. Converting these values to
        /// double would bring that error back into totals.
        /// </summary>
        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public decimal PriceWithVAT { get; set; }

        public decimal TotalPrice { get; set; }

        public decimal TotalPriceWithVAT { get; set; }

        /// <summary>
        /// Rabate, Rabate1 to Rabate3 and MaxRebate are separate values. Nothing here combines them
        /// or limits Rabate to MaxRebate, so any order of applying them and any cap belong to the
        /// caller.
        /// </summary>
        public decimal Rabate { get; set; }

        public decimal Rabate1 { get; set; }

        public decimal Rabate2 { get; set; }

        public decimal Rabate3 { get; set; }

        public decimal MaxRebate { get; set; }

        /// <summary>
        /// The numeric VAT, the textual VATCode and VATPrice are stored independently. Setting one
        /// does not update the others.
        /// </summary>
        public decimal VAT { get; set; }

        public string VATCode { get; set; }

        public decimal VATPrice { get; set; }

        public string ExemptFromVATSType { get; set; }

        public string Department { get; set; }

        public string Unit { get; set; }

        public string UnitName { get; set; }

        public string UnitFiscalCode { get; set; }

        public string VatFiscalCode { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Reference back to the header. PaMove has no member of type PaMoveItem, so walking from a
        /// line reaches the header but cannot return to the lines through the header's own
        /// properties.
        /// </summary>
        public PaMove PaMove { get; set; }

        public string FiscalNum { get; set; }

        public string MeasurementUnit { get; set; }

        public decimal Discount { get; set; }

        public decimal DiscountPercentage { get; set; }

        /// <summary>
        /// On the line FiscalStatus is a bool, but on PaMove a member of the same name is a string.
        /// Moving the value between them needs an explicit conversion.
        /// </summary>
        public bool FiscalStatus { get; set; }

        public decimal TaxPrice { get; set; }

        public decimal TaxPriceSale { get; set; }

        public decimal BasisForTax { get; set; }

        public decimal PriceForValue { get; set; }

        public string VATCodeTR { get; set; }

        public string VATIn { get; set; }

        public decimal TotalPriceForReceivedItem { get; set; }

        public string Description { get; set; }

        public string TaxDescription { get; set; }

        /// <summary>
        /// A second set of totals (the RB members) that sits beside TotalPrice, TotalPriceWithVAT
        /// and VATPrice. Each value is filled and read on its own.
        /// </summary>
        public decimal TotalPriceRB { get; set; }

        public decimal TotalPriceWithVATRB { get; set; }

        public decimal VATPriceRB { get; set; }

        public decimal Excise { get; set; }

        /// <summary>
        /// The currency-denominated price and value are kept next to Price and Value. The line has
        /// no exchange rate; the only FxRate shown is on PaMove.
        /// </summary>
        public decimal PriceCurrency { get; set; }

        public decimal ValueCurrency { get; set; }

        public decimal Value { get; set; }

        public decimal PriceRebate { get; set; }

        public string Classif { get; set; }

        public string CostDrv { get; set; }

        public decimal AnPriceRebate { get; set; }

        public string TypeOfVatRate { get; set; }

        public string SetOfItemType { get; set; }

        public string VatcalcReceiver { get; set; }

        /// <summary>
        /// Retail, sale and wholesale prices, percentages and margins. The class does not fix the
        /// scale of a percentage, so whether 20 or 0.20 stands for twenty percent must be agreed by
        /// the code that writes and reads it.
        /// </summary>
        public decimal WSPrice { get; set; }

        public decimal RTPrice { get; set; }

        public decimal RabateRetail { get; set; }

        public decimal PercentRetail { get; set; }

        public decimal MarginRetail { get; set; }

        public decimal RetailPrice { get; set; }

        public decimal SalePrice { get; set; }

        public decimal RTPriceP { get; set; }

        public decimal RabateSale { get; set; }

        public decimal PercentSale { get; set; }

        public decimal MarginSale { get; set; }

        public decimal WSPriceP { get; set; }

        public decimal WSPrice2P { get; set; }

        public decimal DiffPriceWS1 { get; set; }

        public decimal ProcDiffWS1 { get; set; }

        public decimal MarginWS1 { get; set; }

        public decimal IncTax { get; set; }

        public decimal Transport { get; set; }

        public decimal DiffPriceWS2 { get; set; }

        public decimal ProcDiffWS2 { get; set; }

        public decimal MarginWS2 { get; set; }

        public decimal DiffPriceAss { get; set; }

        public decimal ProcDiffAss { get; set; }

        public decimal MarginAss { get; set; }

        public decimal IncBase { get; set; }

        public decimal NotIncBase { get; set; }

        public decimal IncBaseP { get; set; }

        public decimal NotIncBaseP { get; set; }

        /// <summary>
        /// SetItemQid and the SetItem price members match by name the WSPrice, WSPrice2, PrStPrice,
        /// ContractPrice and ContractPriceRabate fields of PaSetItem. The decimals are value types,
        /// so once set they do not follow later changes to a PaSetItem object.
        /// </summary>
        public int SetItemQid { get; set; }

        public decimal SetItemRTPrice { get; set; }

        public decimal SetItemWSPrice { get; set; }

        public decimal SetItemWSPrice2 { get; set; }

        public decimal SetItemPrStPrice { get; set; }

        public decimal SetItemContractPrice { get; set; }

        public decimal SetItemContractPriceRabate { get; set; }

        public string MoveSubject { get; set; }

        public string MoveSubjectType { get; set; }

        public decimal DirectCost { get; set; }

        public decimal Duty { get; set; }

        public decimal WarehouseValue { get; set; }

        /// <summary>
        /// Both shortage members are nullable, so "not given" stays apart from an explicit 0.
        /// Lifted arithmetic spreads null: a null AllowedShortage plus 5m gives null, so readers
        /// should apply ?? before calculating.
        /// </summary>
        public decimal? AllowedShortage { get; set; }

        public decimal? AllowedShortagePercent { get; set; }

        public decimal TurnoverQuantity { get; set; }

        public string SerialNo { get; set; }

        /// <summary>
        /// Here DateDue is a bool, while PaMove.DateDue is a nullable DateTime. The same name means
        /// a flag on the line and a date on the header.
        /// </summary>
        public bool DateDue { get; set; }

        public bool IsSerialNo { get; set; }

        public bool IsActive { get; set; }

        public string Category { get; set; }

        public string FiscalCode { get; set; }

        public string Barcode { get; set; }

        public string Gtin { get; set; }

        /// <summary>
        /// The list starts null and is not created by the class, so enumerate it only after a null
        /// check. SerialNo and IsSerialNo are stored independently of this list.
        /// </summary>
        public List<MoveItemSerialNumber> SerialNumbers { get; set; }
    }
}
namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Header of a document. It holds the parties, document type, dates, payment, currency totals,
    /// fiscal data, rounding, bank and buyer data, and linked documents or connections. Many parts
    /// appear twice, once as a related object and once as an id or code string, and nothing keeps
    /// the two in step.
    /// </summary>
    public class PaMove
    {
        
        /// <summary>
        /// Qid defaults to 0. AcKey and AcKeyView are separate strings, so a display form set alone
        /// does not change the key.
        /// </summary>
        public int Qid { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }

        /// <summary>
        /// Receiver, Issuer and ThirdParty each pair a PaSubject object with an id string. Setting
        /// only the id leaves the object null, and replacing the object leaves the old id in place.
        /// </summary>
        public PaSubject Receiver{ get; set; }
        public string ReceiverId{ get; set; }
        public PaSubject Issuer{ get; set; }
        public string IssuerId{ get; set; }
        public string ThirdPartyId{ get; set; }
        public PaSubject ThirdParty{ get; set; }
        /// <summary>
        /// DocType is a code, and DocTypeNavigation is a full DocumentType. DocTypeIsInitialized
        /// shares its name with DocumentType.IsInitialized but is a separate bool that defaults to
        /// false.
        /// </summary>
        public string DocType{ get; set; }
        public string DocTypeDisplay{ get; set; }
        public string DocTypeDMS{ get; set; }
        public bool DocTypeIsInitialized{ get; set; }
        public string DocTypeFiscalWorkPlace{ get; set; }
        public string DocTypeCancel { get; set; }
        public string Doc1{ get; set; }
        public string Doc2{ get; set; }
        public string RefNo4{ get; set; }

        public DocumentType DocTypeNavigation { get; set; }
        /// <summary>
        /// All header dates are nullable, so a missing date is null rather than default(DateTime).
        /// Comparisons such as Date &lt; DateDue are false when either side is null.
        /// </summary>
        public DateTime? Date{ get; set; }
        public DateTime? DateDue{ get; set; }
        public DateTime? InvoiceDate{ get; set; }
        public DateTime? ExpectedDeliveryDate{ get; set; }
        public DateTime? AdvancePaymentDate{ get; set; }
        public DateTime? FiscalDate{ get; set; }
        public string WayOfSale{ get; set; }

        /// <summary>
        /// The payment method object sits next to id, SetOf, FiscalGroup and FiscalGroupMn strings
        /// whose names repeat PaPaymentMethod members. Keeping the copies and the object in
        /// agreement is up to the caller.
        /// </summary>
        public PaPaymentMethod PaymentMethod{ get; set; }
        public string PaymentMethodId{ get; set; }
        public string PaymentMethodSetOf{ get; set; }
        public string PaymentMethodFiscalGroup{ get; set; }
        public string PaymentMethodFiscalGroupMn{ get; set; }
        /// <summary>
        /// ClerkId is nullable, so the header can carry no clerk id; Clerk holds the related user
        /// object separately.
        /// </summary>
        public int? ClerkId{ get; set; }

        public PaSysUser Clerk{ get; set; }
        public string Currency{ get; set; }
        /// <summary>
        /// FxRate defaults to 0. Dividing a decimal by an unset rate throws DivideByZeroException,
        /// so check that the rate is nonzero before converting amounts with it.
        /// </summary>
        public decimal FxRate{ get; set; }
        public decimal Price{ get; set; }
        public decimal PriceWithVAT{ get; set; }
        public decimal CurrencyValue{ get; set; }
        public decimal VAT{ get; set; }
        public decimal VatBase{ get; set; }
        public decimal Discount{ get; set; }
        public string Department{ get; set; }
        public string Country{ get; set; }
        public string Order{ get; set; }
        public string OrderForm{ get; set; }
        
        public string Note{ get; set; }
        public string Title{ get; set; }
        public string TitleText{ get; set; }
        /// <summary>
        /// DaysForPayment defaults to 0, the same value an explicit zero would give. DocumentType
        /// offers receiver, supplier and issuer day counts under other names.
        /// </summary>
        public int DaysForPayment{ get; set; }
        public string FiscalStatus{ get; set; }
        public string Reference{ get; set; }
        public string Status{ get; set; }
        public string StatusDisplay{ get; set; }
        public decimal CalcValue{ get; set; }
        public string Referent{ get; set; }
        public DateTime? IssueDate{ get; set; }

        //Datum narudzbenice
        public DateTime? OrderFormDate{ get; set; }
        //Datum radnog naloga
        public DateTime? OrderDate{ get; set; }
        //Datum podnosenja PDV
        public DateTime? DateVAT{ get; set; }
        //Broj vozila za dokument otpremnica
        public string RefNumber{ get; set; }
        //Sifra vozila za dokument otpremnica
        public string RefCode{ get; set; }
        //Dozvola za stampu fiskalnog racuna nakon izrade dokumenta
        public bool CanFiscalize{ get; set; }
        /// <summary>
        /// Fiscal number, code and sales-book fields are plain strings with no format enforced
        /// here.
        /// </summary>
        public string FiscalNumber{ get; set; }
        public string FiscalCode{ get; set; }
        public string FiscSalesBookDocNo{ get; set; }
        public string FiscSalesBookSerNo{ get; set; }
        public string FiscSalesBookSetNo{ get; set; }
        /// <summary>
        /// Statement holds one string and Statements holds an array. They are independent, and the
        /// array is null until assigned.
        /// </summary>
        public string Statement{ get; set; }
        public string[] Statements{ get; set; }

        /// <summary>
        /// IsTaxPeriodLocked and TaxPeriodError are stored separately, so a lock flag can be set
        /// without any message and a message without the flag.
        /// </summary>
        public bool IsTaxPeriodLocked{ get; set; }
        public string TaxPeriodError{ get; set; }
        public decimal TotalSP{ get; set; }
        public decimal TotalRP{ get; set; }
        public bool IsCanceled{ get; set; }
        public string DeliveryType{ get; set; }
        public string DeliveryPlace{ get; set; }
        public string CorrType{ get; set; }
        public bool VerifiedPrices{ get; set; }
        public string RefundRelatedDoc{ get; set; }
        public DateTime? RefundRelatedDocDate{ get; set; }
        /// <summary>
        /// These five rounding members have the same names and decimal type as those on
        /// DocumentType, so values move between them without conversion.
        /// </summary>
        public decimal RoundT{ get; set; }
        public decimal RoundValue{ get; set; }
        public decimal RoundValueOc{ get; set; }
        public decimal RoundPrice{ get; set; }
        public decimal RoundTfc{ get; set; }
        public string Protocol{ get; set; }
        public string Code1{ get; set; }
        public string Code2{ get; set; }
        public string Code3{ get; set; }
        public string Upnreference{ get; set; }
        public string UpncontrolNum{ get; set; }
        public string Upncode{ get; set; }
        public string DocTypePayOrd{ get; set; }
        public string DocTypeCompGds{ get; set; }
        /// <summary>
        /// OurBankAcctNo is nullable and can be absent, while BnkAcctNo is a plain int that reads 0
        /// when unset.
        /// </summary>
        public int? OurBankAcctNo { get; set; }
        public int BnkAcctNo{ get; set; }
        public bool AutoInvoSerialNo{ get; set; }
        public bool IsObligCostDrv{ get; set; }
        public string BuyerCostCenterId{ get; set; }
        /// <summary>
        /// Buyer and cost-center data come as strings (BuyerID, BuyerCostCenterId) and as nullable
        /// ints (the Def members). The types differ, so moving a value between them needs parsing
        /// or formatting.
        /// </summary>
        public int? BuyerCostCenterIdDef{ get; set; }
        public int? BuyerIdDef{ get; set; }
        public string BuyerID{ get; set; }
        public string SpecPayment{ get; set; }
        public string AcKeyV{ get; set; }
        public string AcKeyM{ get; set; }
        public DateTime? MoveNonMatOpenDate{ get; set; }
        public string SysParamCalcInvoOutFallDue{ get; set; }
        public string SysParamCalcInvoOutFxrate{ get; set; }
        /// <summary>
        /// Every linked-document and link list starts null. PaLinkAcKeyMove and PaLinkAcKeyLnkMove
        /// share the element type PaLinkMoveMove but are separate lists.
        /// </summary>
        public List<PaDocument> LinkedDocuments { get; set; }
        public List<PaLinkDoc> LinkedDocs { get; set; }
        public List<MoveTransItem> TransItems { get; set; }
        public List<PaLinkMoveMove> PaLinkAcKeyMove { get; set; }
        public List<PaLinkMoveMove> PaLinkAcKeyLnkMove { get; set; }

        /// <summary>
        /// For connections
        /// </summary>
        public List<PaConnectionData> OrderConnections { get; set; }
        /// <summary>
        /// For connections
        /// </summary>
        public List<PaConnectionData> AdvancePaymentConnections { get; set; }
        /// <summary>
        /// For connections
        /// </summary>
        public List<PaConnectionData> DocMoveConnections { get; set; }
        /// <summary>
        /// Holds a single PaTask, which stays null when none is assigned.
        /// </summary>
        public PaTask ActiveTask { get; set; }
    }
}
namespace LanreVex.WebApi.Contracts {

    /// <summary>
    /// Text record for documents. Its Active member is a string, not a bool, so code that reads it
    /// must compare text values.
    /// </summary>
    public class PaDocText {
        public string Statement { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Active { get; set; }
    }
}
namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Item master record. It holds identity, codes, prices, VAT, weights, classification, unit
    /// factors, number-generation settings and related type, category and tax objects. All members
    /// are independent and unvalidated, so a price, discount window or stock figure holds whatever
    /// was last assigned.
    /// </summary>
    public class PaSetItem {
        public string Ident { get; set; }

        public int AnQid { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public string Column { get; set; }

        public string SetOfItem { get; set; }

        public string Supplier { get; set; }

        public string Barcode { get; set; }

        public string Currency { get; set; }

        public string Unit { get; set; }

        public decimal Discount { get; set; }

        public decimal Rebate { get; set; }

        public decimal MaxRebate { get; set; }

        /// <summary>
        /// Active is a string and IsActive is a bool. Both exist side by side and are not linked.
        /// </summary>
        public string Active { get; set; }

        public decimal Price { get; set; }

        public decimal RetailPrice { get; set; }

        public decimal SellingPrice { get; set; }

        public decimal SuppliersPrice { get; set; }

        public decimal WSPrice { get; set; }

        public decimal WSPrice2 { get; set; }

        public decimal PrStPrice { get; set; }

        public decimal ContractPrice { get; set; }

        public decimal ContractPriceRT { get; set; }

        public decimal ContractPriceRabate { get; set; }

        public decimal VAT { get; set; }

        public decimal VATReceive { get; set; }

        public string VATCode { get; set; }

        public string VATCodeTR { get; set; }

        public string VATFiscalCode { get; set; }

        public bool IsArso { get; set; }

        public bool IsActive { get; set; }

        public string VATGroup { get; set; }

        public string VATGroupTR { get; set; }

        public string Classif { get; set; }

        public string Classif2 { get; set; }

        public decimal Stock { get; set; }

        /// <summary>
        /// The weights are nullable decimals, so a missing weight stays null instead of counting as
        /// 0. Sums over them need ?? or a null filter, because 2m + null gives null.
        /// </summary>
        public decimal? WeightGross { get; set; }

        public decimal? WeightNet { get; set; }

        public decimal? CardboardWeight { get; set; }

        public decimal? PlasticWeight { get; set; }

        public decimal? GlassWeight { get; set; }

        public decimal? MetalWeight { get; set; }

        public decimal? WoodWeight { get; set; }

        public decimal? OtherWeight { get; set; }

        public string Department { get; set; }

        public string CostDrv { get; set; }

        public string CustTariff { get; set; }

        public string ForSubject { get; set; }

        /// <summary>
        /// PluCode is nullable, so an item can have no PLU at all rather than code 0.
        /// </summary>
        public int? PluCode { get; set; }

        /// <summary>
        /// Two length ints, a const string and a field string go with the three ErrorGenerating
        /// flags. The flags default to false, and nothing here sets them.
        /// </summary>
        public int GenerItemNoLen { get; set; }

        public int GenerItemNoFieldLen { get; set; }

        public string GenerItemNoConst { get; set; }

        public string GenerItemNoField { get; set; }

        public bool ErrorGeneratingId { get; set; }

        public bool ErrorGeneratingValue { get; set; }

        public bool ErrorGeneratingProperty { get; set; }

        public PaSetItemType SetItemType { get; set; }

        public PaSetItemCategory SetItemCategory { get; set; }

        public PaSetItemCategory SetItemSecondaryCategory { get; set; }

        public PaTax Tax { get; set; }

        public string PrstUMTime { get; set; }

        public string ColorCode { get; set; }

        /// <summary>
        /// PrstTime is the only double in these types. Combining it with decimal needs an explicit
        /// cast such as (decimal)PrstTime.Value, and it carries binary rounding error.
        /// </summary>
        public double? PrstTime { get; set; }

        public string SerialNo { get; set; }

        public string SerialnoDueType { get; set; }

        public int? MonthDue { get; set; }

        public bool DateDue { get; set; }

        /// <summary>
        /// The unit conversion factors are non-nullable and default to 0. Multiplying a quantity by
        /// an unset factor gives 0, so an unset factor silently zeroes the converted quantity.
        /// </summary>
        public decimal UmtoUm2 { get; set; }

        public decimal UmToUm3 { get; set; }


        public decimal Excise { get; set; }

        public decimal ExciseP { get; set; }

        public decimal QtySeries { get; set; }

        public decimal WasteQty { get; set; }

        public string DocTypeProd { get; set; }

        public string OrderTransInMF { get; set; }

        public string Note { get; set; }

        public decimal PrStOptimalQty { get; set; }

        /// <summary>
        /// Nullable bools have three states. Null is neither true nor false, so if (GoodsAsService
        /// == true) and if (GoodsAsService != false) differ when the value is null.
        /// </summary>
        public bool? GoodsAsService { get; set; }

        public bool? ServiceAsGoods { get; set; }

        /// <summary>
        /// The discount window has nullable ends. Nothing checks that DiscountBegin is not after
        /// DiscountEnd.
        /// </summary>
        public DateTime? DiscountBegin { get; set; }

        public DateTime? DiscountEnd { get; set; }

        public string VatcalcReceiver { get; set; }

        public string SetOfItemType { get; set; }
    }

    /// <summary>
    /// A packing key with a decimal Count, so fractional counts such as 1.5m can be stored.
    /// </summary>
    public class SetAssPackCount
    {
        public string AcPacking { get; set; }

        public decimal Count { get; set; }
    }
    /// <summary>
    /// An item record extended with pack counts. It can be passed wherever a PaSetItem is expected.
    /// AssPacks is an IEnumerable that may be a deferred sequence, so enumerating it twice may run
    /// its source twice; materialize it if it will be read repeatedly.
    /// </summary>
    public class PaSetItemInt : PaSetItem
    {
        public IEnumerable<SetAssPackCount> AssPacks { get; set; }
    }
}
namespace LanreVex.WebApi.Contracts {

    /// <summary>
    /// Post lookup record that pairs codes with names for post, region and municipality.
    /// </summary>
    public class PaPost {
        public string Post { get; set; }

        public string Name { get; set; }

        public string Region { get; set; }

        public string MunicipId { get; set; }

        public string Municip { get; set; }
    }
}
namespace LanreVex.WebApi.Contracts {

    /// <summary>
    /// Payment method record. Here Active is a bool, unlike the string Active on PaDocText and
    /// PaSetItem. Icon is a byte array held by reference, so a caller that changes its contents
    /// changes them for every holder of that array.
    /// </summary>
    public class PaPaymentMethod {
        public string PaymentMethod { get; set; }

        public string Key { get; set; }

        public string Designation { get; set; }

        public string Name { get; set; }

        public string PaymentType { get; set; }

        public bool Active { get; set; }

        public string SetOf { get; set; }

        public string FiscalGroup { get; set; }

        public string FiscalGroupMn { get; set; }

        public byte[] Icon { get; set; }

        public string SlipType { get; set; }
    }
}
namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Currency lookup record of a code and a name.
    /// </summary>
    public class PaCurrency
    {
        public string Currency { get; set; }

        public string Name { get; set; }
    }
}
namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Country lookup record with an ISO code, a currency, a VAT code prefix and two citizenship
    /// strings.
    /// </summary>
    public class PaCountry
    {

        public string ISOCode { get; set; }

        public string Country { get; set; }

        public string Currency { get; set; }

        public string VATCodePrefix { get; set; }

        public string Citizenship { get; set; }

        public string Isocitizenship { get; set; }
    }
}
namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Configuration setting row. VersionUts is a non-nullable DateTime, so an unset value reads as
    /// default(DateTime) rather than null, and ConfigurationId reads as 0.
    /// </summary>
    public class SELTATIXSetting
    {
        public int ConfigurationId { get; set; }
        public string DocType { get; set; }
        public string Name { get; set; }
        public string TextValue { get; set; }
        public DateTime VersionUts { get; set; }
    }
}
namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Department record. It holds a subject code, names and a superior-department code stored as a
    /// plain string, so nothing here checks that the parent exists.
    /// </summary>
    public class PaDepartment
    {
        public string AcSubject { get; set; }
        public string Name { get; set; }

        public string AcName2 { get; set; }

        public string AcName3 { get; set; }

        public string AcSuprDept { get; set; }

        public string NazivWhere { get; set; }
    }
}
namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Settings of one document type: parties, payment and delivery defaults, required-field flags,
    /// fiscal device and server settings, rounding, archive and workflow options. Every option is
    /// an independent property, so a disabled flag and a filled related setting can exist together,
    /// and the code that uses the type decides which wins.
    /// </summary>
    public class DocumentType
    {
        public int AnQid{ get; set; }
        public string Name{ get; set; }
        public string ShortName{ get; set; }
        public string DocType{ get; set; }
        public string DocTypeView{ get; set; }
        public string DocTypeViewFull { get; set; }
        public string SetOf{ get; set; }
        public string TypeOfDoc{ get; set; }
        public bool IsCashRegIsTip{ get; set; }
        public string Warehouse{ get; set; }
        public string WarehouseReceivedBills{ get; set; }
        public string FiscalWorkplaceId{ get; set; }
        /// <summary>
        /// FiscalWorkplaceId is a string beside the FiscalWorkplace object, and the close date is
        /// nullable, so a workplace with no close date reads null.
        /// </summary>
        public DateTime? FiscalWorkplaceCloseDate{ get; set; }
        public string FiscalWorkplaceCloseType{ get; set; }

        public PaFiscalWorkPlace FiscalWorkplace { get; set; }
        public string FiscalDevice{ get; set; }
        public bool CanFiscalize{ get; set; }
        public string Note{ get; set; }
        public string DefaultNote{ get; set; }
        public bool Evidence{ get; set; }
        public bool IsDoc { get; set; }
        //Vrsta dokumenta
        public string Type{ get; set; }
        public string DocTypeRef{ get; set; }
        public string DocTypeWaste{ get; set; }
        public string EInvoiceExportType{ get; set; }
        public string EInvoiceExportType2{ get; set; }
        public string Worker{ get; set; }
        public string PayOrdPurpose2{ get; set; }
        public string PayOrdPurpose2Ref{ get; set; }
        public string PayOrdBankAcctDebitor3Ref{ get; set; }
        public string PayOrdBankAcctDebitor2{ get; set; }
        public string Reference{ get; set; }
        public string UpnRfcode{ get; set; }
        public string PayOrdPlaceDate{ get; set; }

        public string PayMethod{ get; set; }
        public string PayMethodRefund { get; set; }
        public string Receiver{ get; set; }
        public string ReceiverWayOfSale { get; set; }
        public string ReceiverSuppSaleMet { get; set; }
        public string ReceiverPayMethod { get; set; }
        public string ReceiverDelivery { get; set; }
        public string ReceiverSuppDelivery { get; set; }
        public string ReceiverParityPost { get; set; }
        public string ReceiverSuppParityPost { get; set; }
        /// <summary>
        /// The day counts are plain ints that default to 0, the same value an explicit zero would
        /// give.
        /// </summary>
        public int ReceiverDaysForPayment{ get; set; }
        public int ReceiverDaysForPaymentSupplier { get; set; }
        public string Issuer{ get; set; }
        public string IssuerWayOfSale { get; set; }
        public string IssuerPayMethod { get; set; }
        public string IssuerDelivery { get; set; }
        public string IssuerParityPost { get; set; }
        public int IssuerDaysForPayment{ get; set; }
        public string Department{ get; set; }
        public bool ISObligDept{ get; set; }
        public bool IsObligReceiver{ get; set; }
        public bool IsObligIssuer{ get; set; }
        public string Doc1Name{ get; set; }
        public string Doc2Name{ get; set; }
        public string ThirdPerson{ get; set; }
        public string FiscalNote1{ get; set; }
        public string FiscalNote2{ get; set; }
        public decimal RoundT{ get; set; }
        public decimal RoundValue{ get; set; }
        public decimal RoundPrice{ get; set; }
        public decimal RoundTfc{ get; set; }
        public decimal RoundValueOc{ get; set; }
        public bool UseFiscalRounding{ get; set; }
        /// <summary>
        /// DefaultFiscalDevice is a nullable int, while FiscalDevice is a string. They are separate
        /// members with different types.
        /// </summary>
        public int? DefaultFiscalDevice{ get; set; }
        public bool ShowFiscalizeOptions{ get; set; }
        public string IssuerName{ get; set; }
        public string ReceiverName{ get; set; }
        public string ThirdPersonName{ get; set; }
        public bool CalcReceiver{ get; set; }
        public bool FiscAll{ get; set; }
        public bool AllowZeroTotal{ get; set; }
        public bool IsInternal{ get; set; }
        public bool IsObligCostDrv{ get; set; }
        public bool CheckPositionPriceQty{ get; set; }
        public string DefaultReport{ get; set; }
        public string DocTypeAssmbly{ get; set; }
        public string DocTypeCashReg{ get; set; }
        public string Name2{ get; set; }
        public bool PrintOpt{ get; set; }
        //Da li je dokument nalog za put
        public bool IsTravelOrder{ get; set; }
        public bool IsInitialized{ get; set; }
        /// <summary>
        /// Expenses starts null until a list is assigned; read it only after a null check.
        /// </summary>
        public List<TravelOrderExpenseTypeResponse> Expenses { get; set; }
        public int? Classification{ get; set; }
        public string ClassificationName{ get; set; }
        public string ClassificationFullName{ get; set; }
        public string Archive{ get; set; }
        public string DocTypeDms { get; set; }
        public string ArchiveFullName{ get; set; }
        public string DocTypeCancel { get; set; }
        public bool ShowArchive { get; set; }
        //Da li je dokument za obuku
        public bool FiscTraining{ get; set; }
        public string FiscalCheckConnectionServerByDoc{ get; set; }
        public string FiscalServerByDoc{ get; set; }
        public string FiscalTaxServerByDoc{ get; set; }
        public string PinUrlLPFR{ get; set; }
        public string AttentionUrlPFR{ get; set; }
        public bool IsLPFREnabled{ get; set; }
        /// <summary>
        /// AnQIDCert is nullable, and CertSerialNumber is stored independently of it.
        /// </summary>
        public int? AnQIDCert{ get; set; }
        public string CertSerialNumber{ get; set; }
        public bool IsOrderCalendar { get; set; }
        public string AcEnterSns{ get; set; }
        public string AcEnterSnk{ get; set; }
        public string AcEnterSnp{ get; set; }
        public string AcEnterSne{ get; set; }
        public string AcEnterSno{ get; set; }
        public string  ProdWOType{ get; set; }
        public string WOType{ get; set; }
        public string DocTypeESLOG{ get; set; }
        public bool CheckIdentDpl{ get; set; }
        public string DocTypeForPOS{ get; set; }
        public string DocTypeNameForPOS{ get; set; }
        public bool AutoInvoSerialNo{ get; set; }
        public bool POSFinancialOnly{ get; set; }
        public string DocTypeTipFiscalization{ get; set; }
        public string FillPrice{ get; set; }
        public string FillPurPrice{ get; set; }
        public bool DisplayProtocol{ get; set; }
        public string DocTypeCompGds{ get; set; }
        public bool NewDocForEachPackage{ get; set; }
        public bool HasAdditionalData { get; set; }
        public bool HasMessages { get; set; }
        public bool HasSupplierCounterPart { get; set; }
        public bool HasBuyerCounterPart { get; set; }
        public bool IsObligDoc1{ get; set; }
        public bool IsObligDoc2{ get; set; }
        public bool CheckLinkDoc{ get; set; }
        public bool IsBuyerRMA{ get; set; }
        public bool IsSupplRMA{ get; set; }
        
        /// <summary>
        /// MaximumCashAmount defaults to 0. The class does not say whether 0 means no cash is
        /// allowed or no limit applies, so readers must treat an unset value with care.
        /// </summary>
        public decimal MaximumCashAmount{ get; set; }
    }
}
