/*
 * Plain data shapes for a wholesale form. One class gathers the option lists that fill its
 * filters, mostly value/label pairs with string values. Two others describe a document type's
 * settings and a statement entry. There is no behavior here: the classes only carry values that
 * other code fills and serializes.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Controllers.Poc.Wholesale
{
    /// <summary>
    /// The lists are independent of each other, and nothing here initializes them, so any list the
    /// producer leaves unset stays null.
    /// </summary>
    public class WholesaleFormFiltersDto
    {
        public List<LanreVex.WebApi.Contracts.v2.PaymentMethodDto> PaymentMethods { get; set; }
        public List<LanreVex.WebApi.Contracts.v2.ReceivedBill.ValueLabelDto<string>> Warehouses { get; set; }
        /// <summary>
        /// Unlike its siblings, this list holds full DocumentType objects from the contracts
        /// namespace rather than value/label pairs.
        /// </summary>
        public List<DocumentType> DocType { get; set; }
        public List<LanreVex.WebApi.Contracts.v2.ReceivedBill.ValueLabelDto<string>> Departments { get; set; }
        public List<LanreVex.WebApi.Contracts.v2.ReceivedBill.ValueLabelDto<string>> RefCodes { get; set; }
        public List<LanreVex.WebApi.Contracts.v2.ReceivedBill.ValueLabelDto<string>> Currencies { get; set; }
        public List<LanreVex.WebApi.Contracts.v2.ReceivedBill.ValueLabelDto<string>> DeliveryTypes { get; set; }
        public List<LanreVex.WebApi.Contracts.v2.ReceivedBill.ValueLabelDto<string>> Users { get; set; }
        public List<StatementDto> Statements { get; set; }
    }

    /// <summary>
    /// Flat settings record for one document type, made of string codes, boolean switches and
    /// decimal values. It has no validation and no defaults beyond the language's own: null
    /// strings, false and zero.
    /// </summary>
    public class WholesaleDocType
    {
        public string Id { get; set; }
        public string DocTypeView { get; set; }
        public string Name { get; set; }
        public string Receiver { get; set; }
        public string PayMethod { get; set; }
        public string Doc1 { get; set; }
        public string Doc2 { get; set; }
        public string Department { get; set; }
        public bool ISObligDept { get; set; }
        public bool IsInternal { get; set; }
        public bool IsObligCostDrv { get; set; }
        public bool AllowZeroTotal { get; set; }
        public bool CheckPositionPriceQty { get; set; }
        public string DocTypeDms { get; set; }
        /// <summary>
        /// Nullable, unlike the other numeric members, so an absent classification stays distinct
        /// from zero.
        /// </summary>
        public int? Classification { get; set; }
        public bool CheckIdentDpl { get; set; }
        public decimal RoundT { get; set; }
        public decimal RoundValue { get; set; }
        public decimal RoundPrice { get; set; }
        public decimal RoundTfc { get; set; }
        public decimal RoundValueOc { get; set; }
        public string DisplayProtocol { get; set; }
        public string Issuer { get; set; }
    }

    public class StatementDto
    {
        public string Statement { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
