/*
 * Returns the VHrPrsnEduc rows for an integer qid as an IQueryable, not as a single entity.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVHrPrsnEducV2Manager
    {
        IQueryable<VHrPrsnEduc> GetEducationById(int qid);
    }
}
