/*
 * Returns a single VMnDefault record; the call takes no parameters.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVMnDefaultManager
    {
        VMnDefault Get();
    }
}
