namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetFxrate, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetFxrate
    {
        public DateTime? AdDate { get; set; }
        public string AcBank { get; set; }
        public string AcCurrency { get; set; }
    }
}
