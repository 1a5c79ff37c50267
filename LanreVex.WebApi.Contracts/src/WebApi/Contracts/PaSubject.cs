/*
 * Describes a subject record with identity, contact, payment, stock and numbering settings, plus
 * its bank and lump contract lists. PaSubjectRedux is a smaller shape with four of the same
 * properties. Both are plain property bags, and nothing here copies values between them.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PaSubject
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string VAT { get; set; }
        public string VATPrefix { get; set; }
        public string Pin { get; set; }
        public string PinPrefix { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string WayOfSale { get; set; }
        public string PaymentMethodId { get; set; }
        public string PaymentMethod { get; set; }
        public string PaymentMethodFiscalGroup { get; set; }
        public string PaymentMethodFiscalGroupMn { get; set; }
        public string PaymentMethodSetOf { get; set; }
        /// <summary>
        /// Both payment day counts are plain ints and read 0 when unset, so zero days and an
        /// omitted value look the same.
        /// </summary>
        public int DaysForPayment { get; set; }
        public int DaysForPaymentSupplier { get; set; }
        public string Code { get; set; }
        public string Currency { get; set; }
        public string SuppCurrency { get; set; }
        /// <summary>
        /// These role and activity flags are typed as strings rather than bool, so an unset flag
        /// reads null rather than false.
        /// </summary>
        public string IsActive { get; set; }
        public string IsBuyer { get; set; }
        public string IsSupplier { get; set; }
        public string IsWarehouse { get; set; }
        public string IsDepartment { get; set; }
        public string Town { get; set; }
        public string Region { get; set; }
        /// <summary>
        /// Rabate is a nullable decimal, so a missing rate stays null; RabateSupplier below works
        /// the same way.
        /// </summary>
        public decimal? Rabate { get; set; }
        public string FiscalNumber { get; set; }
        public string XmlDocType { get; set; }
        public string Country { get; set; }
        public int AnQid { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Url { get; set; }
        public string Fax { get; set; }
        public string WayOfSaleSupplier { get; set; }
        public decimal? RabateSupplier { get; set; }
        public string PaymentMethodIdSupplier { get; set; }
        public string RegNo { get; set; }
        public string Statement { get; set; }
        public string StatementSupplier { get; set; }
        public string BankAccountNumbers { get; set; }
        public string CreatePayOrder { get; set; }
        public int Km { get; set; }
        public string City { get; set; }
        public string BankAccountRefCode { get; set; }
        public string Delivery { get; set; }
        public string SuppDelivery { get; set; }
        public string ParityPost { get; set; }
        public string SuppParityPost { get; set; }
        public string ActivityCode { get; set; }
        public string Contact { get; set; }
        public string ContactEmail { get; set; }
        public string ContactPhone { get; set; }
        public string PriceRate { get; set; }
        public string PermitLumpCompen { get; set; }
        public string Gln { get; set; }
        /// <summary>
        /// Unlike the string flags above, these stock settings are bools that default to false.
        /// </summary>
        public bool StockManage { get; set; }
        public bool AllowStockInMinus { get; set; }
        public bool WarehouseStockNotInQty { get; set; }
        public string StockValue { get; set; }
        /// <summary>
        /// The GenerSubjNo values form a group: two int lengths that read 0 when unset, and two
        /// string parts.
        /// </summary>
        public int GenerSubjNoLen { get; set; }
        public int GenerSubjNoFieldLen { get; set; }
        public string GenerSubjNoConst { get; set; }
        public string GenerSubjNoField { get; set; }
        /// <summary>
        /// These are three independent bool flags with the ErrorGenerating prefix, and nothing in
        /// this type sets them.
        /// </summary>
        public bool ErrorGeneratingId { get; set; }
        public bool ErrorGeneratingValue { get; set; }
        public bool ErrorGeneratingProperty { get; set; }
        /// <summary>
        /// DateInventory is nullable, so an unset inventory date is null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? DateInventory { get; set; }
        public string Note { get; set; }
        public string BudgedUser { get; set; }
        public string JBKJS { get; set; }
        public string GoogleApiKey { get; set; }
        public string RotationNumber { get; set; }
        public string Consignee { get; set; }
        public string IdentList { get; set; }
        public string Payer { get; set; }
        public string PayerName { get; set; }
        /// <summary>
        /// Clerk and ClerkSupp are nullable ints here, while ClerkWorker is a string.
        /// </summary>
        public int? Clerk { get; set; }
        public int? ClerkSupp { get; set; }
        public string ClerkWorker { get; set; }
        public bool SeparSaleCalc { get; set; }
        public string SwiftCode { get; set; }
        public string BankCode { get; set; }
        public string NationalClearingCode { get; set; }
        /// <summary>
        /// Neither list has an initializer, so both are null until assigned.
        /// </summary>
        public List<SubjectBankCreateModel> SubjectBanks { get; set; }
        public List<SubjectLumpContract> LumpContracts { get; set; }

    }

    /// <summary>
    /// Carries Id, Name, PriceRate and WarehouseStockNotInQty with the same names and types as on
    /// PaSubject.
    /// </summary>
    public class PaSubjectRedux
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string PriceRate { get; set; }
        public bool WarehouseStockNotInQty { get; set; }
    }
}
