/*
 * Log entry naming a user and a partner by nullable id and by name, with an optional timestamp.
 * Every field apart from the two identifiers can be null, and the class refers to no other entity.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public partial class tRA_LogPartnerData
    {
        public int log_partner_data_id { get; set; }
        public System.Guid log_partner_data_uid { get; set; }
        public Nullable<int> user_id { get; set; }
        public string user_name { get; set; }
        public Nullable<int> partner_id { get; set; }
        public string partner_name { get; set; }
        public Nullable<System.DateTime> log_uts { get; set; }
    }
}
