/*
 * Offers a search over VHrSetProfEduc records as a composable query, with the search string
 * defaulting to empty.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVHrSetProfEducManager
{
    IQueryable<VHrSetProfEduc> Get(string search = "");
}
