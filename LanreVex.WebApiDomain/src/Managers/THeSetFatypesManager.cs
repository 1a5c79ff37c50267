/*
 * Serves typeahead lookups over THeSetFatypes: rows whose AcSetOf starts with the search text,
 * sorted by AcSetOf and capped at TypeaheadHelper.MaxFilterTake rows.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq.Dynamic.Core;
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetFatypesManager : BaseManager<THeSetFatypes>, ITHeSetFatypesManager
    {
        public THeSetFatypesManager(PantheonDbContext context) : base(context)
        { }

        IQueryable<THeSetFatypes> ITHeSetFatypesManager.GetFiltered(string search)
        {
            // The query is deferred and runs against the database only when the caller enumerates
            // it.
            return this.DbEntitySet.Where(x => x.AcSetOf.StartsWith(search)).OrderBy(o => o.AcSetOf).Take(TypeaheadHelper.MaxFilterTake);
        }
    }
}
