namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_MoveOut, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeMoveOut
    {
        public string AcFiscalNumber { get; set; }
        public string AcKey { get; set; }
        public string AcStatus { get; set; }
    }
}
