/*
 * Searches THeSetItemFormula rows for a term and returns them ordered by AcCode.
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
    public class THeSetItemFormulaManager : BaseManager<THeSetItemFormula>, ITHeSetItemFormulaManager
    {
        public THeSetItemFormulaManager(PantheonDbContext context) : base(context)
        { }

        public IQueryable<THeSetItemFormula> Get(string searchTerm)
        {
            // A null or empty term returns every row. Otherwise a row matches when its code starts
            // with the term or its name or formula contains it, so "AB" matches code "AB1" or name
            // "LABEL".
            return DbEntitySet.Where(q => string.IsNullOrEmpty(searchTerm) || q.AcCode.StartsWith(searchTerm) || q.AcName.Contains(searchTerm) || q.AcFormula.Contains(searchTerm)).OrderBy(o => o.AcCode);
        }
    }
}
