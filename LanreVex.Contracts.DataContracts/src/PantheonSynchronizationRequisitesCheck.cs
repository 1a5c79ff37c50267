/*
 * Bundles per-document-type statuses with an int version for a synchronization prerequisite check.
 */
using System.Collections.Generic;

namespace LanreVex.Contracts.DataContracts {
    public class PantheonSynchronizationRequisitesCheck {
        public IEnumerable<DocTypeStatusData> DocTypeStatuses { get; set; }
        public int Version { get; set; }
    }
}
