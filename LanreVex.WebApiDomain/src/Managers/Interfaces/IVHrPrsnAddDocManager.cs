/*
 * Returns VHrPrsnAddDoc rows for a worker, optionally narrowed by a qId that defaults to null.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrPrsnAddDocManager
    {
        IQueryable<VHrPrsnAddDoc> Get(string worker, int? qId = null);
    }
}
