/*
 * Declares deleting a work hours set by its anQid, returning a dedicated response.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ISetWorkHoursV2Service
    {
        public SetWorkHoursDeleteResponse Delete(int anQid);
    }
}
