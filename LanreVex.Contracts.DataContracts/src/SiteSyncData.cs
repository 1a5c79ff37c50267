/*
 * Site and company details for sync, using the snake_case property names directly as keys. Its
 * company_* fields share names and types with those in RegistrationSettingsData.
 */
using Newtonsoft.Json;

namespace LanreVex.Contracts.DataContracts
{
    public class SiteSyncData
    {
        public string site_uid { get; set; }
        public string site_ref { get; set; }
        public string identifier { get; set; }
        public string company_name { get; set; }
        public string company_address { get; set; }
        public string company_mb { get; set; }
        public bool company_vat { get; set; }
        public string company_r1r2 { get; set; }
        public string company_email { get; set; }


    }
}
