/*
 * Returns a deferred query of active subject types (AcActive "T"), narrowed to an exact AcType or
 * a name containing the term. A null or empty term keeps every active type.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using System;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjTypeManager : BaseManager<THeSetSubjType>, ITHeSetSubjTypeManager
    {
		public THeSetSubjTypeManager(PantheonDbContext context) : base(context)
		{
		}

        public IQueryable<THeSetSubjType> Get(string searchTerm)
        {
            return DbEntitySet.Where(q => q.AcActive == "T").Where(q => string.IsNullOrEmpty(searchTerm) || q.AcType == searchTerm || q.AcName.Contains(searchTerm));
        }

    }
}
