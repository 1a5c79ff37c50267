/*
 * Queries a worker's VHrPrsnAddDoc rows, and qId is optional with a default of null.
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
