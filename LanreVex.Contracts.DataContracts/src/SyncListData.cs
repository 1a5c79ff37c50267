using System;

namespace LanreVex.Contracts.DataContracts
{
    /// <summary>
    /// Lowercase snake_case property names serve as the serialized names, so renaming changes the
    /// output.
    /// </summary>
    public class SyncListData
    {
        public int id { get; set; }
        public int site_id { get; set; }
        public string? data_source { get; set; }
        public string? initial_catalog { get; set; }
        public string? db_user_id { get; set; }
        public DateTime created { get; set; }
        public bool? is_enabled { get; set; }
        /// <summary>
        /// Uses the 24-hour "HH" format, so afternoon times are distinct from morning ones.
        /// </summary>
        public string created_formatted => created.ToString("dd.MM.yyyy. HH:mm:ss");
        public string domain_name { get; set; }
        public string database_name { get; set; }
    }
}
