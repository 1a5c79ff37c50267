/*
 * Log of a request and its response: type, references, request and response times, an optional
 * invoice_id, zki and jir strings, and error count, code and message. It also stores the data,
 * request and response text.
 */
namespace LanreVex.DataModel.BusinessEntities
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
        /// response_uts is nullable while request_uts is not, so a row can record a request with no
        /// response time. This class has no site_id and no references to other entities.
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
