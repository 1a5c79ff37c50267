/*
 * A single error log entry: uid, optional site and device, time, version codes, and text for
 * status, severity, file, bug, tags, exception, cause and description.
 */
using System;

namespace LanreVex.Contracts.DataContracts {
    public class LogErrorData {
        public string error_uid { get; set; }

        public Int32? site_id { get; set; }

        public Int32? device_id { get; set; }

        public DateTime error_uts { get; set; }

        public Int32? version_code { get; set; }

        /// <summary>
        /// Nullable, so an entry with no version recorded keeps null rather than 0.
        /// </summary>
        public Int32? fixed_in_version_code { get; set; }

        public String status { get; set; }

        public String severity { get; set; }

        public String file_name { get; set; }

        public String bug { get; set; }

        public String tags { get; set; }

        public String exception_text { get; set; }

        public String caused_by { get; set; }

        public String description { get; set; }
    }
}
