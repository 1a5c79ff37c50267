/*
 * Log entry for one fiscalization exchange: request type and references, request and response
 * times, invoice id, the zki and jir codes, error count, code and message, and the raw request,
 * response and data text.
 */
namespace FiscalizationLibrary.Data
{
    using System;
    
    public partial class tRA_LogFiskal
    {
        public int fiskal_log_id { get; set; }
        public System.Guid fiskal_log_uid { get; set; }
        public string request_type { get; set; }
        public string request_ref { get; set; }
        public string response_ref { get; set; }
        public System.DateTime request_uts { get; set; }
        /// <summary>
        /// response_uts, invoice_id and error_count are nullable, so a row can hold a request with
        /// no response time, invoice or error count.
        /// </summary>
        public Nullable<System.DateTime> response_uts { get; set; }
        public Nullable<int> invoice_id { get; set; }
        public string zki { get; set; }
        public string jir { get; set; }
        public Nullable<int> error_count { get; set; }
        public string error_code { get; set; }
        public string error_message { get; set; }
        public System.DateTime version_uts { get; set; }
        public string data { get; set; }
        public string request { get; set; }
        public string response { get; set; }
    }
}
