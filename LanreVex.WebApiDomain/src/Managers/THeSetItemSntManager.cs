/*
 * Lists THeSetItemSnt rows from the base manager's DbEntitySet that have a non-empty AcColumn,
 * sorted by AcColumn.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class THeSetItemSntManager : BaseManager<THeSetItemSnt>, ITHeSetItemSntManager
{
    private readonly PantheonDbContext _context;

    public THeSetItemSntManager(PantheonDbContext context) : base(context)
    {
        _context = context;
    }

    public IEnumerable<THeSetItemSnt> Get()
    {
        // Null and empty AcColumn values are both dropped, so no blank key is sorted.
        return DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcColumn)).OrderBy(o => o.AcColumn);
    }
}
