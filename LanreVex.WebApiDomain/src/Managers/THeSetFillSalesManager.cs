/*
 * Returns the first THeSetFillSales row from the context.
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
    public class THeSetFillSalesManager : BaseManager<THeSetFillSales>, ITHeSetFillSalesManager
    {
        public THeSetFillSalesManager(PantheonDbContext context) : base(context)
        { }

        public THeSetFillSales Get()
        {
            // No ordering is applied, so with several rows the one returned is whichever the
            // database yields first. An empty table gives null.
            return this.DbEntitySet.FirstOrDefault();
        }
    }
}
