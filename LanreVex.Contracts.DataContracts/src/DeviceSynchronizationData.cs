/*
 * Carries a site and device id pair, a flag that turns synchronization on or off, and the product
 * and category id sets tied to that device.
 */
using System.Collections.Generic;

namespace LanreVex.Contracts.DataContracts {
    public class DeviceSynchronizationData {
        public int SiteId { get; set; }
        public int DeviceId { get; set; }
        public bool IsSynchronizationEnabled { get; set; }
        public IEnumerable<int> ProductIds { get; set; }
        public IEnumerable<int> CategoryIds { get; set; }
    }
}
