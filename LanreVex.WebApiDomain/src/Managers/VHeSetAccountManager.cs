/*
 * Queries the account view as sorted queryables, ordered by account, either by a text search over
 * name and account or by an exact match on the subject account type.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHeSetAccountManager : BaseManager<VHeSetAccount>, IVHeSetAccountManager
{
    public VHeSetAccountManager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<VHeSetAccount> GetSetAccounts(string search)
    {
        var searchValue = search?.Replace("%", string.Empty);
        
        // When the search contains '%', this predicate lets every row through and leaves matching
        // to Filter. Otherwise the '%'-free value must be a substring of name or account, and a
        // null or empty search keeps all rows.
        return DbEntitySet.Where(q => string.IsNullOrEmpty(searchValue)
            || search.Contains("%")
            || (q.acName.Contains(searchValue) || q.acAcct.Contains(searchValue))
        ).Filter(new List<string>() { "acName", "acAcct" }, search).OrderBy(o => o.acAcct);
    }
    
    public IQueryable<VHeSetAccount> GetSetAccountsByType(string type)
    {
        return DbEntitySet.Where(q => q.acSubjAcct == type).OrderBy(o => o.acAcct);
    }
}
