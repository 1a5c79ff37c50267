/*
 * Wholesale document type record holding Receiver, PayMethod, Doc1, Doc2, Department and Issuer
 * strings, a set of boolean switches and five decimal rounding settings.
 */
namespace LanreVex.WebApi.Contracts.v2
{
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
        /// <summary>
        /// ISObligDept is spelled with a capital S, unlike IsObligCostDrv, so any code matching
        /// names must use it as written.
        /// </summary>
        public bool ISObligDept { get; set; }
        public bool IsInternal { get; set; }
        public bool IsObligCostDrv { get; set; }
        public bool AllowZeroTotal { get; set; }
        public bool CheckPositionPriceQty { get; set; }
        public string DocTypeDms { get; set; }
        /// <summary>
        /// Classification is a nullable int here, whereas DocumentDtoV2 keeps Classification as a
        /// string and ClassificationId as int?.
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

}
