/*
 * Data classes for synchronization status: link settings, cycles, per-concept progress and errors,
 * which SynchronizationSettingsStatusData combines.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.Contracts.DataContracts
{
    /// <summary>
    /// Connection settings for a link, with a password property stored beside the version check
    /// results.
    /// </summary>
    public class DatalinkData
    {
        public int Id { get; set; }

        public int Build { get; set; }

        public int Revision { get; set; }

        public string? DataSource { get; set; }

        public string? InitialCatalog { get; set; }

        public string? DbUserId { get; set; }

        public string? DbUserPassword { get; set; }

        public DateTime Created { get; set; }

        /// <summary>
        /// Nullable, so a link may carry no doc type status list at all.
        /// </summary>
        public IEnumerable<DocTypeStatusData>? PantheonDocTypesStatus { get; set; }

        /// <summary>
        /// Stored as set, not computed from PantheonVersion and RequiredPantheonVersion below.
        /// </summary>
        public bool IsPantheonVersionValid { get; set; }

        public int PantheonVersion { get; set; }

        public int RequiredPantheonVersion { get; set; }

        /// <summary>
        /// SynchronizationSettingsStatusData also has a StartingDateTime; nothing here keeps the
        /// two in step.
        /// </summary>
        public DateTime? StartingDateTime { get; set; }

        public bool IsEnabled { get; set; }
    }

    public class SynchronizationCycleData
    {
        public int Id { get; set; }

        public DateTime Started { get; set; }

        /// <summary>
        /// Not nullable, so an unset Ended reads DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Ended { get; set; }

        public bool IsSuccess { get; set; }

        public string? StatusMessage { get; set; }

        public DateTime Created { get; set; }
    }

    public class SynchronizationConceptStatusData
    {
        public int Id { get; set; }

        /// <summary>
        /// Not nullable, so a concept that has never synced reads DateTime.MinValue.
        /// </summary>
        public DateTime LastSuccessfulSynchronizationTime { get; set; }

        public string? Concept { get; set; }

        public string? Direction { get; set; }
    }

    public class SynchronizationErrorData
    {
        public int Id { get; set; }

        public int? ReferredId { get; set; }

        public string? Type { get; set; }

        public string? Message { get; set; }

        public string? Data { get; set; }

        /// <summary>
        /// Nullable; the display property below shows "-" when it is null.
        /// </summary>
        public DateTime? Created { get; set; }

        /// <summary>
        /// "HH" is the 24-hour clock, so 14:05 shows as 14:05.
        /// </summary>
        public string CreatedDisplayValue => Created.HasValue ? Created.Value.ToString("dd.MM.yyyy. HH:mm:ss") : "-";

    }
}
