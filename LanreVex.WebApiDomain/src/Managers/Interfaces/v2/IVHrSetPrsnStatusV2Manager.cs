/*
 * Declares a query of person statuses used as filter dropdown data, with an optional search
 * string.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

using LanreVex.WebApiDomain.Models;

public interface IVHrSetPrsnStatusV2Manager
{
    IQueryable<VHrSetPrsnStatus> GetFilterDropdownData(string search = "");
}
