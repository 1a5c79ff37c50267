/*
 * Contract exposing THeSetPayRefTemplate rows as an unfiltered queryable for further composition.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetPayRefTemplateManager
    {
        IQueryable<THeSetPayRefTemplate> Get();
    }
}
