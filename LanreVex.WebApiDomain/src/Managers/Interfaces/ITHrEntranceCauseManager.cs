/*
 * Exposes THrEntranceCause rows as a composable query for callers.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHrEntranceCauseManager
{
    IQueryable<THrEntranceCause> Get();
}
