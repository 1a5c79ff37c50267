/*
 * Contract exposing THeSetPayRefTemplate records as a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetPayRefTemplateManager
{
    IQueryable<THeSetPayRefTemplate> Get();
}
