/*
 * Provides a search query over VHrSetEmployType rows with an optional search argument, plus a
 * single-row lookup by employType.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVHrSetEmployTypeV2Manager
    {
        IQueryable<VHrSetEmployType> Get(string search = "");

        VHrSetEmployType GetByName(string employType);
    }
}
