/*
 * Provides create, read, update and delete over THrSetWorkShift rows, addressed by integer anQid
 * or by string code. Add and Update return the entity, GetByCodes resolves a batch of codes, and
 * Delete takes only the id.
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
