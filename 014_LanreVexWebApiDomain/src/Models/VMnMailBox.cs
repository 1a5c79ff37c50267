namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vMN_MailBox, with the columns the context and its callers use.
    /// </summary>
    public partial class VMnMailBox
    {
        public string AcName { get; set; }
        public int AnQid { get; set; }
    }
}
