/*
 * Creates, updates, deletes and queries subject records, which callers address by the subject code
 * AcSubject. Create fills defaults from the system parameters and only stages the insert, while
 * Update and Delete save at once. Query methods return deferred IQueryable results.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TheSubjectManager : GDPRManager<THeSetSubj>, ITheSubjectManager
    {
        public TheSubjectManager(PantheonDbContext context) : base(context)
        {
        }

        THeSetSubj ITheSubjectManager.GetById(string id)
        {
            // Throws if more than one subject shares the code, and returns null if none does.
            return DbEntitySet.SingleOrDefault(x => x.AcSubject == id);
        }

        THeSetSubj ITheSubjectManager.Create(THeSetSubj model)
        {
            // The primary currency from the first system-parameter row is the default for both the
            // currency and the supplier currency.
            var AppSetting = Context.VpaSysParam.FirstOrDefault();

            if (string.IsNullOrEmpty(model.AcCurrency))
            {
                model.AcCurrency = AppSetting.AcPrimCurrency;
            }

            if (string.IsNullOrEmpty(model.AcSuppCurr))
            {
                model.AcSuppCurr = AppSetting.AcPrimCurrency;
            }

            // A null note is stored as an empty string.
            model.AcNote = model.AcNote == null ? string.Empty : model.AcNote;
            model.AnAllowedInvShort = -1;

            // The insert is only staged, so the caller must call SaveChanges.
            return DbEntitySet.Add(model).Entity;
        }

        string ITheSubjectManager.Update(THeSetSubj model, int userId)
        {
            // The change time is stamped in UTC.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            // Every property is marked modified except AnQid, so the key is never written.
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;

            Context.SaveChanges();

            return model.AcSubject;
        }

        public bool Delete(string id)
        {
            var entity = DbEntitySet.Where(s => s.AcSubject == id).FirstOrDefault();

            if (entity != null)
            {
                DbEntitySet.Remove(entity);
                Context.SaveChanges();
            }

            // True means a subject with this code still exists. A successful delete, or a code
            // that was never there, returns false.
            return DbEntitySet.Any(s => s.AcSubject == id);
        }

        IQueryable<THeSetSubj> ITheSubjectManager.Get()
        {
            return DbEntitySet;
        }

        /// <summary>
        /// Subjects marked as warehouses whose code or name contains the search text; an empty
        /// search returns them all.
        /// </summary>
        IQueryable<THeSetSubj> ITheSubjectManager.GetWarehousesSubjects(string searchTerm)
        {
            return DbEntitySet.Where(x => x.AcWarehouse == "T" &&
                (string.IsNullOrEmpty(searchTerm) || x.AcSubject.Contains(searchTerm) || x.AcName2.Contains(searchTerm)));
        }

        /// <summary>
        /// Subjects that can perform an education, by code or name containing the search text; an
        /// empty search returns them all.
        /// </summary>
        IQueryable<THeSetSubj> ITheSubjectManager.GetEducationPerformers(string searchTerm)
        {
            return DbEntitySet.Where(x => string.IsNullOrEmpty(searchTerm) || x.AcSubject.Contains(searchTerm) || x.AcName2.Contains(searchTerm));
        }
    }
}
