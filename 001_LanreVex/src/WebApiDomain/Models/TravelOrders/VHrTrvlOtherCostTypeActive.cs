/*
 * Read shape for travel-order cost types, with a document type, an int type, several string codes
 * and a nullable AnTrvlType.
 */
namespace LanreVex.WebApiDomain.Models.TravelOrders
{
    using System;
    
    public partial class VHrTrvlOtherCostTypeActive
    {
        public string AcDocType { get; set; }
        public int AnType { get; set; }
        public string AcName { get; set; }
        public string AcAcctDB { get; set; }
        public string AcTrvlNotForPay { get; set; }
        public string AcTrvlET { get; set; }
        public string AcIrek { get; set; }
        public Nullable<int> AnTrvlType { get; set; }
    }
}
