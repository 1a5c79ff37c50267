/*
 * Returns THrSetShiftWork rows whose AcCode contains a search string, ordered by AcCode.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetShiftWorkManager : BaseManager<THrSetShiftWork>, ITHrSetShiftWorkManager
    {
        public THrSetShiftWorkManager(PantheonDbContext context) : base(context) { }

        public IQueryable<THrSetShiftWork> Get(string search = "") 
        {
            // Only AcCode is searched and nothing is lower-cased, so case sensitivity follows the
            // database. The default "" returns all rows.
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(search) || x.AcCode.Contains(search))
                .OrderBy(x => x.AcCode);
        }
    }
}
