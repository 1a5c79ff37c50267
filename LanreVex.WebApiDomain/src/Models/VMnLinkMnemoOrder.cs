namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vMN_LinkMnemoOrder, with the columns the context and its callers use.
    /// </summary>
    public partial class VMnLinkMnemoOrder
    {
        public string AcLnkKey { get; set; }
        public virtual VHeOrder VHeOrder { get; set; }
        public decimal? AnDocument { get; set; }
    }
}
