/*
 * Bundles a user's access data in one object: permission rows, granule strings, a licence string,
 * person settings and document-type security entries.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.Contracts.v2
{
    public class UserAuthDto
    {
        public List<PaUserAuthentication> Permissions { get; set; }
        public List<string> Granules { get; set; }
        public string Licence { get; set; }
        public UserPersonSetting PersonSetting { get; set; }
        public List<DocTypeSecurityModel> DocTypePermissions { get; set; }
    }
}
