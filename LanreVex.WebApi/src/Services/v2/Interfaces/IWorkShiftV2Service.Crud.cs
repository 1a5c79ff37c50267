/*
 * Provides list, read, add, update and delete for work shifts, with reads and deletes keyed by
 * anQid.
 */
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IWorkShiftV2Service
    {
        IEnumerable<SetWorkShift> GetAll();
        SetWorkShift GetById(int anQid);
        SetWorkShift Add(SetWorkShift workShift);
        SetWorkShift Update(SetWorkShift workShift);
        void Delete(int anQid);
    }
}
