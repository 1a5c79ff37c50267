/*
 * Declares a query of employment types with an optional search string, plus a single lookup by
 * type name.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

using LanreVex.WebApiDomain.Models;

public interface IVHrSetEmployTypeV2Manager
{
    IQueryable<VHrSetEmployType> Get(string search = "");
    VHrSetEmployType GetByName(string employType);
}
