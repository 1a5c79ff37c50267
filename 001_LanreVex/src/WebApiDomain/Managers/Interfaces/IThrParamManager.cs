/*
 * Declares one parameterless read that returns a ThrParam object.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrParamManager
    {
        ThrParam GetThrParam();
    }
}
