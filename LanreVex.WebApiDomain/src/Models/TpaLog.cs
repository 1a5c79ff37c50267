namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the TpaLog result set, with the fields the context and its callers use.
    /// </summary>
    public partial class TpaLog
    {
        public string AcName { get; set; }
        public string AcValue { get; set; }
        public string AcType { get; set; }
        public string AcUserIp { get; set; }
    }
}
