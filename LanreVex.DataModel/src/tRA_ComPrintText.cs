/*
 * Print text whose parameters are kept as a JSON string. It carries site_id but has no tRA_ComSite
 * reference, and tRA_ComSite holds no collection of it, so it is matched by the id alone.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public partial class tRA_ComPrintText
    {
        public int print_text_id { get; set; }
        public string print_text_uid { get; set; }
        public int site_id { get; set; }
        public string text { get; set; }
        public string parameters_json { get; set; }
        public string is_active { get; set; }
        public System.DateTime version_uts { get; set; }
    }
}
