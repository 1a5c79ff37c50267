namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_Move, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeMove
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public DateTime? AdDate { get; set; }
        public DateTime? AdDateVAT { get; set; }
        public string AcDept { get; set; }
        public string AcDocType { get; set; }
        public string AcIssuer { get; set; }
        public string AcReceiver { get; set; }
        public string AcPrsn3 { get; set; }
        public decimal AnVat { get; set; }
        public decimal AnForPay { get; set; }
        public decimal AnValue { get; set; }
    }
}
