using System;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// Reports events to the web API by putting the message text into the request path.
    /// </summary>
    public class EventHandlerService : IEventHandlerService
    {
        private readonly IPantheonApiHelper _pantheonApiHelper;

        public EventHandlerService(IPantheonApiHelper pantheonApiHelper)
        {
            _pantheonApiHelper = pantheonApiHelper;
        }

        /// <summary>
        /// The error flag does not change what is sent. The message is escaped before it is placed
        /// in the URL path.
        /// </summary>
        public async Task<object> HandleEvent(string token, string message, bool error = false)
        {
            var result = await _pantheonApiHelper.GetAsync<object>(token, $"/Events/Add/{Uri.EscapeDataString(message)}");
            return result;
        }
    }
}
