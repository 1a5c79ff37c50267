/*
 * Declares a single parameterless read that returns one THeSetParam2 object.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheSetParam2Manager
    {
        THeSetParam2 Get();
    }
}
