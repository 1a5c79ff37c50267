/*
 * Declares a single parameterless read that returns one THeSetParam object.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheSetParamManager
    {
        THeSetParam Get();
    }
}
