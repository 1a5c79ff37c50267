/*
 * Resolves a single VHeMoveOut record from a string id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeMoveOutManager
    {
        VHeMoveOut GetById(string id);
    }
}
