/*
 * Exposes all THeSetFalocation rows as a query and exports them as text, one line per location,
 * ordered by AcLocId.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq.Dynamic.Core;
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetFalocationManager : BaseManager<THeSetFalocation>, ITHeSetFalocationManager
    {
        public THeSetFalocationManager(PantheonDbContext context) : base(context)
        { }

        public IQueryable<THeSetFalocation> Get()
        {
            var data = Context.Set<THeSetFalocation>();
            return data;
        }
        public string ExportContent()
        {
            // Each line is AcLocId;AcName, so L01 and Store give "L01;Store". Lines are joined
            // with \n and get no trailing newline, and no rows give an empty string.
            var contents = this.Get().OrderBy(x => x.AcLocId).Select(x => x.AcLocId + ";" + x.AcName).ToList();
            return string.Join("\n", contents);
        }
    }
}
