/*
 * Returns a license identifier string together with an integer count.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GetLicensesResponse
    {
        public int Count { get; set; }

        public string LicenseIdent { get; set; }
    }
}
