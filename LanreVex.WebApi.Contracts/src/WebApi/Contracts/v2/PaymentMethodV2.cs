/*
 * Payment method option with a string Icon and an IsDefault flag, which reads as false when not
 * set.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
    public class PaymentMethodV2
    {
        public string PaymentMethodId { get; set; }
        public string Icon { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string SlipType { get; set; }
        public bool IsDefault { get; set; }
    }
}
