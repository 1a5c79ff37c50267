namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_DeliveryPriority, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeDeliveryPriority
    {
        public byte AnPriority { get; set; }
        public string AcPriority { get; set; }
    }
}
