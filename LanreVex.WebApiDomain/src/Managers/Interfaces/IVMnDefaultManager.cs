/*
 * Provides one parameterless read that returns a single VMnDefault record.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVMnDefaultManager
    {
        VMnDefault Get();
    }
}
