namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_MoveOutPos, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeMoveOutPos
    {
        public string AcHrfiskalNumber { get; set; }
        public string AcKey { get; set; }
    }
}
