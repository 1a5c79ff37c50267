/*
 * Defines two shapes for subjects: SubjectEditData, the full editable record with contact, tax,
 * role, payment, stock, bank and contract fields, and SubjectGridItemData, a slimmer row for
 * lists. The edit record holds bank accounts and lump contracts twice, once as a JSON string and
 * once as a typed list, and nothing here converts between them. Only IsActive has a default, true;
 * every other property starts at its type's default.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class SubjectEditData
    {
        public string Id { get; set; }

        public string VAT { get; set; }
        public string VATPrefix { get; set; }
        public string Pin { get; set; }
        public string PinPrefix { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string RegNo { get; set; }
        public string Town { get; set; }
        public string Region { get; set; }
        public string WayOfSale { get; set; }
        /// <summary>
        /// Rabate and RabateSupplier are nullable decimals, so an absent value is distinct from
        /// zero.
        /// </summary>
        public decimal? Rabate { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Url { get; set; }
        public string Fax { get; set; }
        /// <summary>
        /// IsActive starts as true, so a new instance is active unless a caller sets it to false.
        /// </summary>
        public bool IsActive { get; set; } = true;
        public string SelectedCountryId { get; set; }
        public string Country { get; set; }
        public string CountryId { get; set; }
        public string XmlDocType { get; set; }
        public string XmlDocTypeText { get; set; }
        public string FiscalNumber { get; set; }
        public bool IsBuyer { get; set; }
        public bool IsSupplier { get; set; }
        public bool IsWarehouse { get; set; }
        public string WayOfSaleSupplier { get; set; }
        public decimal? RabateSupplier { get; set; }
        public string BankAccountNumbers { get; set; }
        public string PaymentMethodId { get; set; }
        public string PaymentMethodIdSupplier { get; set; }
        /// <summary>
        /// DaysForPayment and DaysForPaymentSupplier are non-nullable ints and default to zero.
        /// </summary>
        public int DaysForPayment { get; set; }
        public int DaysForPaymentSupplier { get; set; }
        public bool StockManage { get; set; }
        public bool AllowStockInMinus { get; set; }
        public bool WarehouseStockNotInQty { get; set; }
        public string Consignee { get; set; }
        public string IdentList { get; set; }
        public string StockValue { get; set; }
        /// <summary>
        /// DateInventory is nullable, so a subject without that date holds null.
        /// </summary>
        public DateTime? DateInventory { get; set; }
        public string PriceRate { get; set; }
        /// <summary>
        /// The GenerSubjNo length settings are nullable ints, so unset differs from zero.
        /// </summary>
        public int? GenerSubjNoLen { get; set; }
        public int? GenerSubjNoFieldLen { get; set; }
        public string GenerSubjNoConst { get; set; }
        public string GenerSubjNoField { get; set; }
        /// <summary>
        /// BankAccountsJsonString and BankAccounts are independent: setting the string does not
        /// fill the list, or the reverse, so whoever reads one must know which one was filled.
        /// </summary>
        public string BankAccountsJsonString { get; set; }
        public List<SubjectBankViewModel> BankAccounts { get; set; }
        public string PermitLumpCompen { get; set; }
        public string LumpContractsJsonString { get; set; }
        /// <summary>
        /// LumpContractsJsonString and LumpContracts follow the same rule: two separate values with
        /// no automatic sync.
        /// </summary>
        public List<SubjectLumpContract> LumpContracts { get; set; }
        public string Note { get; set; }
        public string Currency { get; set; }
        public string SuppCurrency { get; set; }
        public string BudgedUser { get; set; }
        public string JBKJS { get; set; }
        public string RotationNumber { get; set; }
        public string Gln { get; set; }
        public string Payer { get; set; }
        public string PayerName { get; set; }
        public bool ShowSeparSaleCalc { get; set; }
        public bool SeparSaleCalc { get; set; }
    }

    /// <summary>
    /// List row for a subject; the role and status flags here are strings, unlike the bools on
    /// SubjectEditData.
    /// </summary>
    public class SubjectGridItemData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string VAT { get; set; }
        public string CodePrefix { get; set; }
        public string Pin { get; set; }
        public string PinPrefix { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string Town { get; set; }
        public string WayOfSale { get; set; }
        public string WayOfSaleSupplier { get; set; }
        public string PaymentMethodId { get; set; }
        public string PaymentMethod { get; set; }
        public int DaysForPayment { get; set; }
        public string Code { get; set; }
        public string IsVat { get; set; }
        public string IsActive { get; set; }
        public string IsBuyer { get; set; }
        public string IsSupplier { get; set; }
        public string IsWarehouse { get; set; }
        public string IsDepartment { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// Rabate is a nullable float here but a nullable decimal on SubjectEditData, so copying
        /// between them needs an explicit conversion.
        /// </summary>
        public float? Rabate { get; set; }
    }
}
