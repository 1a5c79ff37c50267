namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetFxrate, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetFxrate
    {
        public decimal AnFxrate { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcBank { get; set; }
        public string AcCurrency { get; set; }
        public decimal Anfxratebuy { get; set; }
        public decimal Anfxratesale { get; set; }
    }
}
