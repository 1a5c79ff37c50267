/*
 * Declares one asynchronous handler that takes a token and a message, with an error flag
 * defaulting to false, and returns an untyped result.
 */
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IEventHandlerService
    {
        Task<object> HandleEvent(string token, string message, bool error = false);
    }
}
