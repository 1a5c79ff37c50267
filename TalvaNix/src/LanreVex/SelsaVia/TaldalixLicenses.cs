using System.Threading.Tasks;
using LanreVex.SelsaVia.Interfaces;
using WSTaldalix;

namespace LanreVex.SelsaVia
{
    /// <summary>
    /// Asks the licence service (Upgrade55) at apiUrl; its answers are passed on as they come.
    /// </summary>
    public class TaldalixLicenses : ITaldalixLicenses
    {
        public async Task<int> GetLicensesCount(string serialNo, string program, string licence, string cServer, string apiUrl)
        {
            return (await Client(apiUrl).GetLicenceCountAsync(serialNo, program, licence, cServer)).Body.GetLicenceCountResult;
        }

        public async Task<string> GetLicenses(string serialNo, string program, string cServer, string apiUrl)
        {
            return (await Client(apiUrl).GetLicencesAsync(serialNo, program, cServer)).Body.GetLicencesResult;
        }

        public async Task<string> GetHostStatus(string cUserId, string cServer, string apiUrl)
        {
            return (await Client(apiUrl).getHostStatusAsync(cUserId, cServer)).Body.getHostStatusResult;
        }

        public async Task<GetGranulesResponseBody> GetGranules(string enc, string cServer, string apiUrl)
        {
            return (await Client(apiUrl).GetGranulesAsync(enc, cServer)).Body;
        }

        public async Task<GetGranulesOrderResponseBody> GetGranulesOrderAsync(string enc, string cServer, string apiUrl)
        {
            return (await Client(apiUrl).GetGranulesOrderAsync(enc, cServer)).Body;
        }

        private static Upgrade55SoapClient Client(string apiUrl)
        {
            return new Upgrade55SoapClient(Upgrade55SoapClient.EndpointConfiguration.Upgrade55Soap, apiUrl);
        }
    }
}
