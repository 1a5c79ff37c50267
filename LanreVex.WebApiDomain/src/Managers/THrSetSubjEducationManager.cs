/*
 * Reads, creates, updates and deletes THrSetSubjEducation rows. Each write is saved immediately
 * with SaveChanges. Failures are reported as a null or false result rather than thrown.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetSubjEducationManager : BaseManager<THrSetSubjEducation>, ITHrSetSubjEducationManager, IBaseManager<THrSetSubjEducation>
    {
        public THrSetSubjEducationManager(PantheonDbContext context) : base(context) { }

        public THrSetSubjEducation? Update(THrSetSubjEducation model, THrSetSubjEducation? existingEducation)
        {
            try
            {
                // The already-tracked copy with the same key is detached first. Without this,
                // attaching model through Update would clash with that instance in the change
                // tracker.
                Context.Entry(existingEducation).State = EntityState.Detached;
                var updatedEntity = DbEntitySet.Update(model);
                // Marks AnQid as not modified so the key column is left out of the UPDATE written
                // by SaveChanges.
                updatedEntity.Property(x => x.AnQid).IsModified = false;
                Context.SaveChanges();
                return updatedEntity.Entity;
            }
            catch (Exception)
            {
                // Any failure, whether in detaching, attaching or saving, returns null. Callers
                // cannot tell which step failed.
                return null;
            }
        }

        public THrSetSubjEducation? Create(THrSetSubjEducation model)
        {
            try
            {
                // Resets the key to the int default so EF Core treats it as unset on insert. This
                // means a caller-supplied AnQid is ignored.
                model.AnQid = 0;
                var addedEntity = DbEntitySet.Add(model);
                Context.SaveChanges();
                return addedEntity.Entity;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool Delete(THrSetSubjEducation model)
        {
            // A null model returns false without touching the context. A save failure also returns
            // false.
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
            else
            {
                return false;
            }
        }

        public THrSetSubjEducation GetById(int id) 
        {
            // Returns null when no row has that AnQid.
            return DbEntitySet
                .Where(x => x.AnQid == id)
                .FirstOrDefault();
        }
    }
}
