/*
 * Provides a parameterless composable query over VHeSetFalocation rows.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVheSetFalocationManager
{
    IQueryable<VHeSetFalocation> Get();
}
