/*
 * Queries THrSetShiftWork rows, with a search argument callers may omit.
 */
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetShiftWorkManager
    {
        IQueryable<THrSetShiftWork> Get(string search = "");
    }
}
