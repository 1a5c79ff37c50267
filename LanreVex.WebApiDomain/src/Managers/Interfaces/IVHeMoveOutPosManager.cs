/*
 * Resolves a single VHeMoveOutPos record from a string id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeMoveOutPosManager
    {
        VHeMoveOutPos GetById(string id);
    }
}
