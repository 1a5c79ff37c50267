/*
 * Queries VHrPrsnAddDoc rows for a worker, optionally narrowed by a qId that defaults to null.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVHrPrsnAddDocV2Manager
    {
        IQueryable<VHrPrsnAddDoc> Get(string worker, int? qId = null);
    }
}
