/*
 * Bundles the synchronization status parts and derives three flags from which of those parts are
 * null.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.Contracts.DataContracts
{
    public class SynchronizationSettingsStatusData
    {
        public DatalinkData Datalink { get; set; }

        public SynchronizationCycleData LastSynchronizationCycle { get; set; }

        public SynchronizationErrorData LastError { get; set; }

        public IEnumerable<SynchronizationConceptStatusData> ConceptStatuses { get; set; }

        public DateTime? StartingDateTime { get; set; }

        /// <summary>
        /// A null Datalink reads as disabled; DatalinkData.IsEnabled is not consulted.
        /// </summary>
        public bool IsSynchronizationEnabled => Datalink != null;

        /// <summary>
        /// True once any cycle is recorded, whether or not it succeeded.
        /// </summary>
        public bool DidSynchronizationStart => LastSynchronizationCycle != null;

        public bool HasLastError => LastError is not null;
    }
}
