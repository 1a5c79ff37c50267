/*
 * Reads and writes work-shift rows through the base manager's DbEntitySet and Context. Reads are
 * untracked queries by id, by code or by a set of codes. Add, Update and Delete each call
 * SaveChanges themselves, so a write is committed at once and not batched with other pending
 * changes.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2;

public class THrSetWorkShiftV2Manager : BaseManager<THrSetWorkShift>, ITHrSetWorkShiftV2Manager
{
    public THrSetWorkShiftV2Manager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<THrSetWorkShift> GetAll()
    {
        return DbEntitySet
            .AsNoTracking();
    }

    public THrSetWorkShift GetById(int anQid)
    {
        return DbEntitySet
            .AsNoTracking()
            .FirstOrDefault(x => x.AnQid == anQid);
    }

    public THrSetWorkShift GetByCode(string acWorkShift)
    {
        return DbEntitySet
            .AsNoTracking()
            .FirstOrDefault(x => x.AcWorkShift == acWorkShift);
    }

    public IEnumerable<THrSetWorkShift> GetByCodes(IEnumerable<string> codes)
    {
        // A null or empty code list returns an empty sequence without querying the database.
        if (codes == null || !codes.Any())
            return Enumerable.Empty<THrSetWorkShift>();

        // Contains on the code list becomes an IN condition in SQL; the matches are sorted by code
        // and loaded into a list before returning.
        return DbEntitySet
            .AsNoTracking()
            .Where(x => codes.Contains(x.AcWorkShift))
            .OrderBy(x => x.AcWorkShift)
            .ToList();
    }

    public THrSetWorkShift Add(THrSetWorkShift workShift)
    {
        var entry = DbEntitySet.Add(workShift);
        Context.SaveChanges();
        return entry.Entity;
    }

    public THrSetWorkShift Update(THrSetWorkShift workShift)
    {
        // Update attaches the whole entity as modified, so every non-key column is overwritten
        // from the passed object.
        var entry = DbEntitySet.Update(workShift);
        entry.Property(x => x.AnQid).IsModified = false;
        Context.SaveChanges();
        return entry.Entity;
    }

    public void Delete(int anQid)
    {
        // The entity is loaded tracked so Remove can delete it; an unknown id does nothing and
        // saves nothing.
        var entity = DbEntitySet.FirstOrDefault(x => x.AnQid == anQid);
        if (entity is not null)
        {
            DbEntitySet.Remove(entity);
            Context.SaveChanges();
        }
    }
}
