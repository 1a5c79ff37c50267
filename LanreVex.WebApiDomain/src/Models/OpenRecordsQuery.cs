using System;

#nullable disable

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A view to query for open records in a calendar with associated details.
    /// </summary>
    public class OpenRecordsQuery
    {
        /// <summary>
        /// Gets or sets the unique identifier for the calendar record.
        /// </summary>
        public int AnQId { get; set; }

        /// <summary>
        /// Gets or sets the worker associated with the calendar record.
        /// </summary>
        public string AcWorker { get; set; }

        /// <summary>
        /// Gets or sets the start date of the calendar record.
        /// </summary>
        public DateTime? AdDateStart { get; set; }

        /// <summary>
        /// Gets or sets the end date of the calendar record.
        /// </summary>
        public DateTime? AdDateEnd { get; set; }

        /// <summary>
        /// Gets or sets the type of the calendar record.
        /// </summary>
        public string AcType2 { get; set; }

        /// <summary>
        /// Gets or sets the name of the absence type associated with the calendar record.
        /// </summary>
        public string AcName { get; set; }

        /// <summary>
        /// Gets or sets the name of the icon associated with the calendar record.
        /// </summary>
        public string AcIconName { get; set; }

        /// <summary>
        /// Gets or sets the background color of the calendar record.
        /// </summary>
        public int AnColorBack { get; set; }

        /// <summary>
        /// String identifier, separate from the numeric AnQId key of the record.
        /// </summary>
        public string AcCalendarId {  get; set; }

        /// <summary>
        /// A single nullable date kept beside AdDateStart and AdDateEnd. Nothing here requires it
        /// to fall between them.
        /// </summary>
        public DateTime? AdDate { get; set; }
    }
}
