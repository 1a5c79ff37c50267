/*
 * Reads and edits document text records. Reads skip records with an empty statement. Create and
 * Update only stage changes in the context, while Delete saves at once.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class DocTextManager : BaseManager<THeSetDocText>, IDocTextManager
    {
        public DocTextManager(PantheonDbContext context) : base(context)
        {

        }

        IQueryable<THeSetDocText> IDocTextManager.Get()
        {
            // Only active records with a statement appear, ordered by statement.
            return DbEntitySet.Where(x => !string.IsNullOrEmpty(x.Acstatement) &&
                                          x.AcActive == "T")
                .OrderBy(o => o.Acstatement);
        }

        IQueryable<THeSetDocText> IDocTextManager.GetFiltered(string search)
        {
            return DbEntitySet.Where(x => x.Acname.StartsWith(search))
             .OrderBy(o => o.Acname).Take(TypeaheadHelper.MaxFilterTake);
        }

        THeSetDocText IDocTextManager.GetById(string id)
        {
            return DbEntitySet
                .SingleOrDefault(x => x.Acstatement == id);
        }

        PagedResult<THeSetDocText> IDocTextManager.GetList(PagedRequest data)
        {
            // Filter, the keyword prefix test on name or statement, and Sort are all applied
            // before the count, so TotalItems counts every matching row while Items holds one
            // page.
            var query = (IQueryable<THeSetDocText>)DbEntitySet.Filter(data).Where(x => !string.IsNullOrEmpty(x.Acstatement) &&
                (!string.IsNullOrEmpty(data.Keywords) ?
                (x.Acname.StartsWith(data.Keywords)) ||
                (x.Acstatement.StartsWith(data.Keywords)) : true)).Sort(data);

            return new PagedResult<THeSetDocText>
            {
                TotalItems = query.Count(),
                Items = query.Paginate(data),
            };
        }

        THeSetDocText IDocTextManager.Create(THeSetDocText docText)
        {
            var entity = DbEntitySet.Add(docText);

            return entity.Entity;
        }

        THeSetDocText IDocTextManager.Update(THeSetDocText docText, int userId)
        {
            // The change time is stamped in UTC and the user is recorded before the entity is
            // attached for update.
            docText.Adtimechg = System.DateTime.UtcNow;
            docText.Anuserchg = userId;
            var entity = DbEntitySet.Update(docText);
            // AnQid is excluded from the update, so that column keeps its stored value even if the
            // incoming entity carries another.
            entity.Property(x => x.AnQid).IsModified = false;

            return entity.Entity;
        }

        public bool Delete(string id)
        {
            var docText = DbEntitySet.FirstOrDefault(s => s.Acstatement == id);

            if (docText != null)
            {
                DbEntitySet.Remove(docText);
                Context.SaveChanges();
            }

            // True is returned whether or not a record with that statement existed.
            return true;
        }
    }
}
