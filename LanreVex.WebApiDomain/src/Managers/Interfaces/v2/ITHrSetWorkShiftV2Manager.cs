/*
 * Manages THrSetWorkShift records: the full query; lookups by anQid, by acWorkShift and by a set
 * of codes; add and update, both returning the entity; and delete by anQid.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ITHrSetWorkShiftV2Manager
    {
        IQueryable<THrSetWorkShift> GetAll();
        THrSetWorkShift GetById(int anQid);
        THrSetWorkShift GetByCode(string acWorkShift);
        IEnumerable<THrSetWorkShift> GetByCodes(IEnumerable<string> codes);
        THrSetWorkShift Add(THrSetWorkShift workShift);
        THrSetWorkShift Update(THrSetWorkShift workShift);
        void Delete(int anQid);
    }
}
