/*
 * Declares a single logging call that sends a LogModel and returns a bool. Unlike most clients
 * here, it takes no token.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiLoggerClient
    {
        Task<bool> Log(LogModel data);
    }
}
