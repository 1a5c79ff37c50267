/*
 * Payment method record in which Icon is raw bytes, whereas PaymentMethodV2 keeps Icon as a
 * string.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class PaymentMethodDto
    {
        public string PaymentMethod { get; set; }
        public string Name { get; set; }
        public string PaymentType { get; set; }
        public string FiscalGroup { get; set; }
        public string SlipType { get; set; }
        public string SetOf { get; set; }
        public string FiscalGroupMn { get; set; }
        public byte[] Icon { get; set; }
    }
}
