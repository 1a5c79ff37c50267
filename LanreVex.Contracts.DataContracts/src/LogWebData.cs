/*
 * A single web log entry: optional site id, type, message, details and time, plus the client's IP,
 * name, type and id as strings.
 */
using System;

namespace LanreVex.Contracts.DataContracts {
    public class LogWebData {
        public Int32? site_id { get; set; }

        public String type { get; set; }

        public String message { get; set; }

        public String details { get; set; }

        public DateTime date { get; set; }

        public String client_ip { get; set; }

        public String client_name { get; set; }

        public String client_type { get; set; }

        public String client_id { get; set; }
    }
}
