namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjPriceItem, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjPriceItem
    {
        public int AnQId { get; set; }
        public string ACSUBJECT { get; set; }
        public DateTime? ADDATEEND { get; set; }
        public string ACIDENT { get; set; }
        public string AcAcctCost { get; set; }
        public DateTime ADTIMEINS { get; set; }
        public int ANUSERINS { get; set; }
    }
}
