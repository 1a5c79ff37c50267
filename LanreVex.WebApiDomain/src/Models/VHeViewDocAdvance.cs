namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_ViewDocAdvance, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeViewDocAdvance
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string AcWhereKey { get; set; }
        public DateTime? AdDate { get; set; }
        public decimal AnForPay { get; set; }
        public THeMove AcKeyNavigation { get; set; }
        public string AcType { get; set; }
        public string AcKeyValue { get; set; }
        public string AcValueValue { get; set; }
    }
}
