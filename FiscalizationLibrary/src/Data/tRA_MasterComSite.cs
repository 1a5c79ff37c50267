/*
 * Master-database record of one site: identifier, domain, server, database and user names,
 * password and country, with a collection of its tRA_MasterParamSys rows.
 */
namespace FiscalizationLibrary.Data
{
    using System.Collections.Generic;
    
    public partial class tRA_MasterComSite
    {
        /// <summary>
        /// Starting with an empty HashSet lets a new site take parameter rows at once.
        /// </summary>
        public tRA_MasterComSite()
        {
            this.tRA_MasterParamSys = new HashSet<tRA_MasterParamSys>();
        }
    
        public int site_id { get; set; }
        public string site_uid { get; set; }
        public string identifier { get; set; }
        public string domain_name { get; set; }
        public string server_name { get; set; }
        public string database_name { get; set; }
        public string user_name { get; set; }
        public string user_password { get; set; }
        public string Country { get; set; }
    
        public virtual ICollection<tRA_MasterParamSys> tRA_MasterParamSys { get; set; }
    }
}
