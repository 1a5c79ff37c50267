/*
 * Exposes a single asynchronous call, getEncParameter, that yields a string.
 */
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IAionService
    {
        Task<string> getEncParameter();
    }
}
