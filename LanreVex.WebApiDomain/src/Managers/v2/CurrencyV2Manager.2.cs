/*
 * Returns currencies whose name begins with a search string, sorted by name, as a deferred query.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class CurrencyV2Manager : BaseManager<VHeSetCurrency>, ICurrencyV2Manager
    {
        public CurrencyV2Manager(PantheonDbContext context) : base(context)
        {
        }
        /// <summary>
        /// Implemented explicitly, so it can be called only through the ICurrencyV2Manager
        /// interface.
        /// </summary>
        IQueryable<VHeSetCurrency> ICurrencyV2Manager.GetFiltered(string search)
        {
            return DbEntitySet.Where(x => x.AcName.StartsWith(search)).OrderBy(o => o.AcName);
        }
    }
}
