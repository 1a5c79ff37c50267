/*
 * Delivery type row with a code, a name, two activity strings, a transport string, nullable insert
 * and change stamps with user ids, and a required int AnQid.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaDeliveryType
    {
        public string AcDelivery { get; set; }

        public string AcName { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }

        public string AcAtactive { get; set; }

        public string AcTransport { get; set; }

        public string AcActive { get; set; }

        public int AnQid { get; set; }
    }
}
