/*
 * Per-user authorization record stored in UserAuthCache and looked up by SeltatixAuthorize. It
 * carries the user's ids, licence, settings and permission lists.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Security.UserAuth
{
    public partial class UserAuth
    {
        public int UserId { get; set; }
        public int UserQid { get; set; }
        public List<string> Granules { get; set; }
        public string Licence { get; set; }
        public UserPersonSetting PersonSettings { get; set; }
        public string WorkerCode { get; set; }
        public List<DocTypeSecurityModel> DocTypePermissions { get; set; }
    }
}
