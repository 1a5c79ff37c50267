/*
 * Queries and edits THeSetDocText rows keyed by Acstatement: active lists, name-prefix typeahead,
 * paged keyword search and single-row lookup. Create and Update only stage changes on the context,
 * leaving the save to the caller, while Delete calls SaveChanges itself.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class DocTextManager(PantheonDbContext context) : BaseManager<THeSetDocText>(context), IDocTextManager
{
    IQueryable<THeSetDocText> IDocTextManager.Get() =>
        DbEntitySet.Where(x => !string.IsNullOrEmpty(x.Acstatement) && x.AcActive == "T").OrderBy(o => o.Acstatement);   

    IQueryable<THeSetDocText> IDocTextManager.GetFiltered(string search) =>
        DbEntitySet.Where(x => x.Acname.StartsWith(search))
            .OrderBy(o => o.Acname)
            .Take(TypeaheadHelper.MaxFilterTake);

    THeSetDocText IDocTextManager.GetById(string id) =>
        DbEntitySet.SingleOrDefault(x => x.Acstatement == id);

    IQueryable<THeSetDocText> IDocTextManager.GetList(PagedRequest data) =>
        DbEntitySet.Filter(data)
            .Where(x => !string.IsNullOrEmpty(x.Acstatement) && (!string.IsNullOrEmpty(data.Keywords) ? x.Acname.StartsWith(data.Keywords) ||
                                                                                                   x.Acstatement.StartsWith(data.Keywords) : true))
            .Sort(data);

    THeSetDocText IDocTextManager.Create(THeSetDocText docText) => 
        DbEntitySet.Add(docText).Entity;

    THeSetDocText IDocTextManager.Update(THeSetDocText docText, int userId)
    {
        docText.Adtimechg = DateTime.UtcNow;
        docText.Anuserchg = userId;
        var entry = DbEntitySet.Update(docText);
        // Keeps AnQid out of the UPDATE, so the stored key is not overwritten by the incoming
        // value.
        entry.Property(x => x.AnQid).IsModified = false;
        return entry.Entity;
    }

    public bool Delete(string id)
    {
        var docText = DbEntitySet.FirstOrDefault(s => s.Acstatement == id);
        // An id with no matching row still reports true.
        if (docText == null) return true;
        DbEntitySet.Remove(docText);
        Context.SaveChanges();
        return true;
    }
}
