namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the tHRSetDocTypeTrvlExp result set, with the fields the context and its callers use.
    /// </summary>
    public partial class tHRSetDocTypeTrvlExp
    {
        public int AnQId { get; set; }
    }
}
