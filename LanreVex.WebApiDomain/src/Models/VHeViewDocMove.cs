namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_ViewDocMove, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeViewDocMove
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string AcWhereKey { get; set; }
        public DateTime? AdDate { get; set; }
        public decimal AnForPay { get; set; }
        public THeMove AcKeyNavigation { get; set; }
        public string AcKeyValue { get; set; }
        public string AcValueValue { get; set; }
    }
}
