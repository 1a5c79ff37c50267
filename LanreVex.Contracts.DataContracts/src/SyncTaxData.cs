/*
 * Tax mapping row that links a tax group and a tax by id and name, with a PACode and two flags,
 * PaToRc and RcToPa.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class SyncTaxData
    {
        public int Id { get; set; }
        public int TaxGroupId { get; set; }
        public string? TaxGroup { get; set; }
        public int TaxId { get; set; }
        public string? Tax { get; set; }
        public string? PACode { get; set; }
        public bool PaToRc { get; set; }
        public bool RcToPa { get; set; }
    }
}
