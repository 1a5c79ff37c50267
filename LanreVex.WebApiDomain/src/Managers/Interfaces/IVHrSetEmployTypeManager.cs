/*
 * Exposes one parameterless read that returns all VHrSetEmployType records as an enumerable
 * sequence.
 */
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrSetEmployTypeManager
    {
        IEnumerable<VHrSetEmployType> Get();
    }
}
