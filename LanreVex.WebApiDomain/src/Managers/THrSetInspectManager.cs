/*
 * Reads and maintains inspection settings keyed by AnQid. Create, Update and Delete each save
 * immediately. They report failure as null or false instead of throwing. Single-item reads return
 * the first match, or null when nothing matches.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

public class THrSetInspectManager(PantheonDbContext context) : BaseManager<THrSetInspect>(context), ITHrSetInspectManager
{
    /// <summary>
    /// Entities from this query are not tracked, so edits made to them are not saved unless they
    /// are attached again.
    /// </summary>
    public IQueryable<THrSetInspect> GetAll() => DbEntitySet.AsNoTracking().AsQueryable();
    public IQueryable<THrSetInspect> GetByPerformer(string performer)
    {
        return DbEntitySet.Where(i => i.AcPerformer == performer).OrderBy(x => x.AnQid);
    }

    public THrSetInspect GetById(int id)
    {
        return DbEntitySet.Where(x => x.AnQid == id).FirstOrDefault();
    }

    public THrSetInspect Create(THrSetInspect model)
    {
        try
        {
            // Clearing AnQid discards any id sent by the caller before the insert.
            model.AnQid = 0;
            var result = DbEntitySet.Add(model);
            _ = Context.SaveChanges();
            return result.Entity;
        }
        catch (Exception)
        {

            return null;
        }
    }

    public bool Delete(THrSetInspect model)
    {

        if (model != null)
        {
            try
            {
                DbEntitySet.Remove(model);
                Context.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        return false;
    }

    public THrSetInspect GetSubjectInspect(string funcKnow, string performer)
    {
        return DbEntitySet.Where(x => x.AcName == funcKnow && x.AcPerformer == performer).FirstOrDefault();
    }

    public THrSetInspect Update(THrSetInspect model, THrSetInspect existingSafetyOfWork)
    {
        try
        {
            // The existing entity is detached first, because Update attaches model with the same
            // key. If both instances were tracked at once, they would clash.
            Context.Entry(existingSafetyOfWork).State = EntityState.Detached;

            var result = DbEntitySet.Update(model);
            // All other columns are written, but the key is kept out of the UPDATE statement.
            result.Property(x => x.AnQid).IsModified = false;
            Context.SaveChanges();
            return result.Entity;
        }
        catch (Exception)
        {

            return null;
        }

    }
}
