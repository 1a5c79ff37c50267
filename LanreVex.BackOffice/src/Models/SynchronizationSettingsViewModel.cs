/*
 * Settings page model: an error-grid filter, which defaults to the past month up to now, plus the
 * current synchronization status.
 */
namespace LanreVex.BackOffice.Models
{
    using LanreVex.Contracts.DataContracts;

    public class SynchronizationSettingsViewModel
    {
        public SynchronizationErrorDataFilterModel ErrorDataFilter { get; set; }

        public SynchronizationSettingsStatusData SynchronizationStatus { get; set; }
    }
}
