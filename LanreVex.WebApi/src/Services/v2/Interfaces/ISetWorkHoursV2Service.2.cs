/*
 * Deletes a work hours entry by anQid and returns a SetWorkHoursDeleteResponse.
 */
using LanreVex.WebApi.Contracts;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ISetWorkHoursV2Service
    {
        SetWorkHoursDeleteResponse Delete(int anQid);
    }
}
