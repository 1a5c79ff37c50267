using System.Threading.Tasks;
using LanreVex.SelsaVia.Interfaces;
using TalvaNix;

namespace LanreVex.SelsaVia
{
    /// <summary>
    /// Asks the hosting service (OBVOVOHosting) at apiUrl.
    /// </summary>
    public class TalvaNixClient : ITalvaNixClient
    {
        public Task<string> GetDatabaseUser(string database, string apiUrl)
        {
            return new OBVOVOHostingSoapClient(OBVOVOHostingSoapClient.EndpointConfiguration.OBVOVOHostingSoap, apiUrl).GetDatabaseUserAsync(database);
        }

        public Task<ListTemplateDBPAWResponse> GetDatabases(string username, string password, string localization, string apiUrl)
        {
            return new OBVOVOHostingSoapClient(OBVOVOHostingSoapClient.EndpointConfiguration.OBVOVOHostingSoap, apiUrl)
                .ListTemplateDBPAWAsync(new ListTemplateDBPAWRequest { UserSiteUsername = username, UserSitePassword = password, localization = localization });
        }
    }
}
