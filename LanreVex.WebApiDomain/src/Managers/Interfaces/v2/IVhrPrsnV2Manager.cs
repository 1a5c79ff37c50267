/*
 * Declares one lookup query of travel-authorized workers. Every argument except docType has a
 * default, so callers pass only what they override. For example, both update flags default to true
 * and currentWorkerCode defaults to null.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

public interface IVhrPrsnV2Manager 
{
    IQueryable<VHrPrsnTrvlAutho> GetTrvlWorkersLookupItems(string docType, string searchTerm = "", bool getActiveWorkersOnly = false, string currentWorkerCode = null, bool canUpdateOwn = true, bool canUpdateOthers = true);
}
