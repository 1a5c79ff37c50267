namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnFamilyZSVarPre, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnFamilyZSVarPre
    {
        public string AnZSVarPreID { get; set; }
        public decimal AnCalcValue { get; set; }
        public string AcWorker { get; set; }
    }
}
