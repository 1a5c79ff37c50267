/*
 * Declares listing, reading by anQid, adding, updating and deleting work shifts. Add and Update
 * return a SetWorkShift, while Delete returns nothing.
 */
using LanreVex.WebApi.Contracts.v2;
using System.Collections.Generic;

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
