/*
 * Reads and edits customer tariff rows, identified by Accusttariff, through the shared context.
 * Its queries are deferred: a paged, keyword-filtered list, a full list ordered by code, and a
 * capped prefix search for typeahead. Create and Update only stage changes for the caller's next
 * save.
 */
using Microsoft.EntityFrameworkCore.ChangeTracking;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
	public class THeSetCustTariffManager : BaseManager<THeSetCustTariff>, ITHeSetCustTariffManager
	{
		public THeSetCustTariffManager(PantheonDbContext context) : base(context)
		{
		}

		THeSetCustTariff ITHeSetCustTariffManager.GetById(string id)
		{
			return DbEntitySet.SingleOrDefault(x => x.Accusttariff == id);
		}

		IQueryable<THeSetCustTariff> ITHeSetCustTariffManager.Get(PagedRequest data)
		{
			// Keywords match as a prefix of either the code or the name, so "AB" matches code AB01
			// or name ABC. Null or empty Keywords lets every row through. Sort is applied both
			// before and after the keyword filter.
			return DbEntitySet.Filter(data).Sort(data)
				  .Where(x => !string.IsNullOrEmpty(data.Keywords) ? x.Accusttariff.StartsWith(data.Keywords) || x.Acname.StartsWith(data.Keywords) : true)
				  .Sort(data);
		}

		IQueryable<THeSetCustTariff> ITHeSetCustTariffManager.Get()
		{
			return DbEntitySet.OrderBy(o => o.Accusttariff);
		}

		IQueryable<THeSetCustTariff> ITHeSetCustTariffManager.GetFiltered(string search)
		{
			// Ordering by code before Take makes the capped result the first MaxFilterTake
			// matching codes in order.
			return DbEntitySet.Where(x => x.Accusttariff.StartsWith(search) || x.Acname.StartsWith(search)).OrderBy(o => o.Accusttariff).Take(TypeaheadHelper.MaxFilterTake);
		}

		THeSetCustTariff ITHeSetCustTariffManager.Create(THeSetCustTariff model)
		{
			return DbEntitySet.Add(model).Entity;
		}

		THeSetCustTariff ITHeSetCustTariffManager.Update(THeSetCustTariff model, int userId)
		{
			// Stamps the change time in UTC and the user; AnQid is then kept out of the generated
			// UPDATE.
			model.Adtimechg = DateTime.UtcNow;
			model.Anuserchg = userId;
			DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;

			return model;
		}
	}
}
