namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_SetFalocation, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeSetFalocation
    {
        public string Acactive { get; set; }
    }
}
