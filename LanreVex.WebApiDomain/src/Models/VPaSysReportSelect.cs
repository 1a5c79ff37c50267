using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// List of reports.
    /// </summary>
    public class VPaSysReportSelect
    {
        /// <summary>
        /// Report name.
        /// </summary>
        public string AcReport { get; set; }
        /// <summary>
        /// Report description.
        /// </summary>
        public string AcName { get; set; }
        /// <summary>
        /// The name of the Pantheon form where the report was written.
        /// </summary>
        public string AcFormName { get; set; }
        /// <summary>
        /// Keyboard shortcuts for Pantheon reports.
        /// </summary>
        public string AcKeyShortCut { get; set; }
        /// <summary>
        /// Message key.
        /// </summary>
        public int AnQid { get; set; }
        /// <summary>
        /// Print preview - Y / N - If the value is Y, the report will automatically open in preview.
        /// </summary>
        public string AcPreview { get; set; }
        /// <summary>
        /// Predefined printer in the form of - printer\port.
        /// </summary>
        public string AcDefaultPrinter { get; set; }
    }
}
