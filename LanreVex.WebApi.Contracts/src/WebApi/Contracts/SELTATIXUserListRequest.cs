using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class SELTATIXUserListRequest : PagedRequest
    {
        public string Status { get; set; }
        /// <summary>
        /// Granules is a single string here, not a list as in SELTATIXUser.
        /// </summary>
        public string Granules { get; set; }
        public bool IncludeAdmin { get; set; }
        public bool LocalLicenceOnly { get; set; }
    }
}
