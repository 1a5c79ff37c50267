
/*
 * Holds one invoice document type's settings as plain get/set properties, with no logic or
 * validation. InvoiceFormFiltersDto.DocType carries a list of these.
 */
namespace LanreVex.WebApi.Contracts.v2.Move
{
    public class InvoiceDocType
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
        /// Classification is nullable, unlike the other numeric members, so a missing
        /// classification stays null rather than becoming 0.
        /// </summary>
        public int? Classification { get; set; }
        public bool CheckIdentDpl { get; set; }
        /// <summary>
        /// These decimals are 0 when a payload omits them, so a zero cannot be told apart from an
        /// absent value.
        /// </summary>
        public decimal RoundT { get; set; }
        public decimal RoundValue { get; set; }
        public decimal RoundPrice { get; set; }
        public decimal RoundTfc { get; set; }
        public decimal RoundValueOc { get; set; }
        public string DisplayProtocol { get; set; }
        public string Issuer { get; set; }

    }
}
