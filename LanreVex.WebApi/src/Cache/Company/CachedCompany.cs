/*
 * Holds a company id and an optional, nullable SessionTtl value.
 */
namespace LanreVex.WebApi.Cache.Company
{
    public class CachedCompany
    {
        public string CompanyId { get; set; }
        public int? SessionTtl { get; set; }
    }
}
