/*
 * Describes one document type for received bills. It holds the default receiver, payment method
 * and documents, which fields are required, which checks to run, rounding settings, and display
 * names for the issuer, third person and documents. All strings default to empty.
 */
namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    public class ReceivedBillDocType
    {
        public string Id { get; set; } = string.Empty;
        public string DocTypeView { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;

        public string Receiver { get; set; } = string.Empty;
        public string PayMethod { get; set; } = string.Empty;
        public string Doc1 { get; set; } = string.Empty;
        public string Doc2 { get; set; } = string.Empty;
        public string Department { get; set; } = string.Empty;
        public bool ISObligDept { get; set; }
        public bool IsInternal { get; set; }
        public bool IsObligCostDrv { get; set; }
        public bool AllowZeroTotal { get; set; }
        public bool CheckPositionPriceQty { get; set; }
        public string DocTypeDms { get; set; } = string.Empty;
        /// <summary>
        /// Classification is the only nullable value here, so null marks it as unset.
        /// </summary>
        public int? Classification { get; set; }
        public bool CheckIdentDpl { get; set; }
        /// <summary>
        /// The five rounding values are non-nullable decimals, so an unset one reads as 0.
        /// </summary>
        public decimal RoundT { get; set; }
        public decimal RoundValue { get; set; }
        public decimal RoundPrice { get; set; }
        public decimal RoundTfc { get; set; }
        public decimal RoundValueOc { get; set; }
        public string DisplayProtocol { get; set; } = string.Empty;

        public string Issuer { get; set; } = string.Empty;
        public string IssuerName { get; set; } = string.Empty;
        public string ThirdPersonName { get; set; } = string.Empty;
        public string Doc1Name { get; set; } = string.Empty;
        public string Doc2Name { get; set; } = string.Empty;
    }
}
