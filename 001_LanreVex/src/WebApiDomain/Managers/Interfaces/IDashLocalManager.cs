/*
 * Declares one parameterless read that returns TZeDashLocal records.
 */
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDashLocalManager
    {
        IEnumerable<TZeDashLocal> GetDashLocals();
    }
}
