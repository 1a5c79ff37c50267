/*
 * A single sync log entry: uid, site and device ids, operation name, start and end times, HTTP
 * status and message, optional sizes and record count, and the device's status and message.
 */
using System;

namespace LanreVex.Contracts.DataContracts {
    public class LogSyncData {
        public string sync_uid { get; set; }

        public Int32 site_id { get; set; }

        public Int32 device_id { get; set; }

        public String sync_operation { get; set; }

        public DateTime start_uts { get; set; }

        public DateTime end_uts { get; set; }

        /// <summary>
        /// The @ prefix lets the C# keyword params serve as the property name; the name itself is
        /// still params.
        /// </summary>
        public String @params { get; set; }

        public String http_status { get; set; }

        public String message { get; set; }

        public Int32? request_size { get; set; }

        public Int32? response_size { get; set; }

        public Int32? record_count { get; set; }

        public String next_generation { get; set; }

        public String device_status { get; set; }

        public String device_message { get; set; }

        public Int32? version_code { get; set; }

        public String file_name { get; set; }
    }
}
