using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// PantheonAPI Announcement Client
    /// </summary>
    public class PantheonApiAnnouncementClient : PantheonApiBaseClient, IPantheonApiAnnouncementClient
    {
        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public PantheonApiAnnouncementClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// Get active announcements
        /// <param name="token"></param>
        /// Authorization string
        /// <returns>
        /// List of Contract PaAnnouncement objects
        /// </returns>
        /// </summary>
        public async Task<List<PaAnnouncement>> GetActiveAnnouncements(string token)
        {
            SetToken(token);

            // The server decides which announcements are active. This call applies no date or
            // status filter.
            var response = await GetAsync($"{ApiUrl}/Announcement");

            // The body is read without checking the status, so an error response has to
            // deserialize as a list or the call throws.
            return await response.Content.ReadAsAsync<List<PaAnnouncement>>();
        }
    }
}
