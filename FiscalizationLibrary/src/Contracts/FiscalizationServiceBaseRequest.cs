/*
 * Carries the site id, connection string and test flag that every service request shares.
 */
namespace FiscalizationLibrary.Contracts
{
    public class FiscalizationServiceBaseRequest
    {
        public int LocalSiteId { get; set; }

        public string ConnectionString { get; set; }

        public bool IsTestRequest { get; set; }
    }
}
