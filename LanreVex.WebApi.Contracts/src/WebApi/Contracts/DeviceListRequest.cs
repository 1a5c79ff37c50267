/*
 * Paged request filter; unset dates default to DateTime.MinValue and the device id to zero.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class DeviceListRequest : PagedRequest
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int DeviceId { get; set; }
    }
}
