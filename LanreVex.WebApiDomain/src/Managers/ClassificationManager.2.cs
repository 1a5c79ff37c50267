/*
 * Builds Entity Framework queries over classification records and over a separate classification
 * lookup view, and registers new or changed classification entities with the shared context. The
 * query methods return either a deferred IQueryable or a single first match, so filtering,
 * ordering and row caps run in the database when the caller enumerates. Create and Update only
 * change tracking state and call no SaveChanges, so their changes reach the database only when the
 * caller saves the shared context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class ClassificationManager : BaseManager<TMnSetClassification>, IClassificationManager
    {
        public ClassificationManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Matches the search as a substring of the description or type code, and a null or empty
        /// search returns every row, ordered by type code; for search "01", types "A01" and "010"
        /// both match.
        /// </summary>
        IQueryable<TMnSetClassification> IClassificationManager.GetClassifications(string search)
        {
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(search) || x.AcTypeDesc.Contains(search) || x.AcType.Contains(search))
                .OrderBy(o => o.AcType);
        }

        TMnSetClassification IClassificationManager.GetByQid(int qid)
        {
            return DbEntitySet
                .FirstOrDefault(o => o.AnQid == qid);
        }
        /// <summary>
        /// Returns the first classification with exactly this type code, with its clerk, storage,
        /// workflow and AnTop navigations loaded, or null when none matches.
        /// </summary>
        TMnSetClassification IClassificationManager.GetByType(string type)
        {
            return DbEntitySet
                .Include(t => t.AnClerkNavigation)
                .Include(t => t.TMnStorageNavigation)
                .Include(t => t.AnWorkflowNavigation)
                .Include(t => t.AnTop)
                .FirstOrDefault(o => o.AcType == type);
        }

        /// <summary>
        /// Unlike GetClassifications, keywords match only as a prefix: "AB" matches type "AB12" but
        /// not "XAB". The AcType ordering is applied before the request's Filter and Sort
        /// extensions run, and clerk and workflow navigations are eager-loaded.
        /// </summary>
        IQueryable<TMnSetClassification> IClassificationManager.Get(PagedRequest data)
        {
            return DbEntitySet
                .Include(t => t.AnClerkNavigation)
                .Include(t => t.AnWorkflowNavigation)
                .Where(x => !string.IsNullOrEmpty(data.Keywords)
                    ? x.AcTypeDesc.StartsWith(data.Keywords) ||
                      x.AcType.StartsWith(data.Keywords)
                    : true)
                .OrderBy(o => o.AcType)
                .Filter(data)
                .Sort(data);
        }

        IQueryable<TMnSetClassification> IClassificationManager.GetFilteredClassifications(string search)
        {

            // Percent signs are stripped for the prefix match, but the original search string
            // (with any % kept) goes to Filter. A null or empty search skips the prefix match.
            string searchValue = search?.Replace("%", string.Empty);

            // Filter receives the raw search over the two named columns, percent signs included.
            IQueryable<TMnSetClassification> list = DbEntitySet
                .Filter(new List<string> { "AcTypeDesc", "AcType" }, search);

            // For search "ab", rows must also start with "ab" in description or type; for "a%b",
            // only Filter narrows them. After ordering by type code, at most
            // TypeaheadHelper.MaxFilterTake rows come back.
            return
                list.Where(x => !string.IsNullOrEmpty(search) && !search.Contains("%")
                    ? x.AcTypeDesc.StartsWith(searchValue) ||
                      x.AcType.StartsWith(searchValue)
                    : true)
                .OrderBy(o => o.AcType)
                .Take(TypeaheadHelper.MaxFilterTake);
        }

        /// <summary>
        /// Uses the same substring match as GetClassifications, but orders by description instead
        /// of type code.
        /// </summary>
        public IQueryable<TMnSetClassification> GetClassificationsWithFilter(string searchTerm)
        {
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcTypeDesc.Contains(searchTerm) || x.AcType.Contains(searchTerm))
                .OrderBy(x => x.AcTypeDesc);
        }

        /// <summary>
        /// Nullable-id counterpart of GetByQid, returning null when no row matches.
        /// </summary>
        public TMnSetClassification GetById(int? id)
        {

            return DbEntitySet
                .Where(x => x.AnQid == id)
                .FirstOrDefault();
        }

        TMnSetClassification IClassificationManager.Create(TMnSetClassification classif)
        {
            // Marks the entity as Added and returns the tracked instance.
            return DbEntitySet.Add(classif).Entity;
        }

        TMnSetClassification IClassificationManager.Update(TMnSetClassification classif, int userId)
        {
            // The UTC change time and the changing user are stamped before attaching, so both go
            // into the update.
            classif.AdTimeChg = DateTime.UtcNow;
            classif.AnUserChg = userId;
            EntityEntry<TMnSetClassification> classification = DbEntitySet.Update(classif);
            // Update marks every property modified; the key and AcDescription are then excluded,
            // so the stored AcDescription stays unchanged whatever the incoming entity carries.
            classification.Property(x => x.AnQid).IsModified = false;
            classification.Property(x => x.AcDescription).IsModified = false;

            return classification.Entity;
        }

        /// <summary>
        /// The unfiltered lookup view that Lookup and GetClassificationsAuth build on.
        /// </summary>
        public IQueryable<VMnSetClassificationLook> GetAuth()
        {
            return Context.Set<VMnSetClassificationLook>();
        }

        public IQueryable<VMnSetClassificationLook> Lookup(string search)
        {
            // The same % handling as GetFilteredClassifications, but over the lookup view.
            string searchValue = search?.Replace("%", string.Empty);

            IQueryable<VMnSetClassificationLook> list = GetAuth().Filter(new List<string> { "AcTypeDesc", "AcType" }, search);

            return
                list.Where(x => !string.IsNullOrEmpty(search) && !search.Contains("%")
                    ? x.AcTypeDesc.StartsWith(searchValue) ||
                      x.AcType.StartsWith(searchValue)
                    : true)
                .OrderBy(o => o.AcType)
                .Take(TypeaheadHelper.MaxFilterTake);
        }

        /// <summary>
        /// Substring search over the lookup view, mirroring GetClassifications.
        /// </summary>
        public IQueryable<VMnSetClassificationLook> GetClassificationsAuth(string search)
        {
            return GetAuth()
                .Where(x => string.IsNullOrEmpty(search) || x.AcTypeDesc.Contains(search) || x.AcType.Contains(search))
                .OrderBy(o => o.AcType);
        }

        /// <summary>
        /// Raw classification set with no includes, filter or ordering.
        /// </summary>
        public IQueryable<TMnSetClassification> Get() => Context.Set<TMnSetClassification>();
    }
}
