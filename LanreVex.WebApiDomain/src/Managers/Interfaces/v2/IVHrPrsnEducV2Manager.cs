/*
 * Declares a lookup of education rows, returned as a composable query, keyed by an integer id.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

using LanreVex.WebApiDomain.Models;

public interface IVHrPrsnEducV2Manager
{
    IQueryable<VHrPrsnEduc> GetEducationById(int qid);
}
