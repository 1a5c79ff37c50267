namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    /// <summary>
    /// Item line of a received bill.
    /// </summary>
    public class ReceivedBillIdentDto
    {
        public int AnNo { get; set; }
        public int AnQid { get; set; }
        public string AcIdent { get; set; }
        public string AcName { get; set; }
        public decimal AnQty { get; set; }
        public string AcUm { get; set; }
        public double AnPrice { get; set; }
        public double AnRebate1 { get; set; }
        public string AcVatcode { get; set; }
        public double AnStockPrice { get; set; }
        public decimal AnPvocvatbase { get; set; }
        public decimal AnPvocincVat { get; set; }
        public decimal AnPvvatbase { get; set; }
        public string AcCostDrv { get; set; }
        public string AcDept { get; set; }
        public string AcSerialNo { get; set; }
        public string AcNote { get; set; }
    }
}
