/*
 * Stages subject-contact rows on the inherited entity set. It creates them with next-free numbers,
 * updates them while keeping key columns unchanged, looks them up by key or login name, pages a
 * filtered user list, and reads or writes a per-user language code. Nothing here saves changes, so
 * callers must commit the context afterwards.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Common;
using LanreVex.WebApiDomain.Extensions;
using System.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Managers
{
	public class THeSetSubjContactManager : GDPRManager<THeSetSubjContact>, ITHeSetSubjContactManager
    {

		public THeSetSubjContactManager(PantheonDbContext context) : base(context)
		{
		}

		public THeSetSubjContact Create(THeSetSubjContact contact)
		{
            // Both numbers are the current maximum plus one, and the nullable cast makes an empty
            // set yield 1; e.g. existing AnNo 1 and 3 for a subject give 4. AnUserId is counted
            // across the whole set, AnNo only within the same AcSubject.
            int anUserId = (DbEntitySet.Max(e => (int?)e.AnUserId) ?? 0) + 1;
            int anNo = (DbEntitySet.Where(e => e.AcSubject == contact.AcSubject).Max(e => (int?)e.AnNo) ?? 0) + 1;
            contact.AnUserId = anUserId;
            contact.AnNo = anNo;

            return DbEntitySet.Add(contact).Entity;
        }

		public THeSetSubjContact Update(THeSetSubjContact contact)
		{
            var item = DbEntitySet.Update(contact).Entity;

            // Update marks every property modified, so these flags drop AnUserId and AnQid from
            // the generated UPDATE. The incoming object's values for them are not written. They
            // must follow the Update call, which attaches the entry.
            Context.Entry(contact).Property(x => x.AnUserId).IsModified = false;
            Context.Entry(contact).Property(x => x.AnQid).IsModified = false;

            return item;
		}

		public THeSetSubjContact GetById(int id)
		{
            int count;
		    int pageCount;

            // Filters on AnQid and asks for the navigation's Granules to be included; the count
            // outputs are ignored. SingleOrDefault yields null for no match and throws if more
            // than one row matches.
            var contact = Get(out count, out pageCount, 
                x => x.AnQid == id, null, null,
                x => x.VPaSysUsersSelectNavigation.Granules
            ).SingleOrDefault();

            return contact;
        }


    	public THeSetSubjContact GetByUsername(string userName)
		{
            int count;
		    int pageCount;

    		// Exact match on AcUserId; unlike GetById, no include path is requested.
    		return Get(out count, out pageCount, x => x.AcUserId == userName).SingleOrDefault();
        }

    	public PagedResult<THeSetSubjContact> Get(SELTATIXUserListRequest data)
		{
		    // One expression: AcUserId must be non-null and not "ad" in lower case, AcActive must
		    // equal Status when Status is given, and when Keywords is given the name, surname,
		    // code or user id must start with it. An empty Status or Keywords drops that test.
		    var filter = (System.Linq.Expressions.Expression<System.Func<THeSetSubjContact, bool>>) (x => x.AcUserId != null && x.AcUserId.ToLower() != "ad" && (!string.IsNullOrEmpty(data.Status) ? x.AcActive == data.Status : true)
			    && (string.IsNullOrEmpty(data.Keywords) || (!string.IsNullOrEmpty(x.AcName) && x.AcName.StartsWith(data.Keywords)) || (!string.IsNullOrEmpty(x.AcSurname) && x.AcSurname.StartsWith(data.Keywords)) || (!string.IsNullOrEmpty(x.AcCode) && x.AcCode.StartsWith(data.Keywords)) || (!string.IsNullOrEmpty(x.AcUserId) && x.AcUserId.StartsWith(data.Keywords))));

            if (!string.IsNullOrEmpty(data.Granules))
            {
                // Granules is comma-separated and every listed granule must exist on the user (All
                // over Any), so "A,B" keeps only users holding both A and B.
                var granules = data.Granules.Split(',');
                filter = ExpressionHelper<THeSetSubjContact>.And(filter, x => x.VPaSysUsersSelectNavigation != null && granules.All(granule => x.VPaSysUsersSelectNavigation.Granules.Any(a => a.AcGranule == granule)));
            }

            int count;
		    int pageCount;

            // Filter then Sort are applied to the query; TotalItems counts the whole sorted result
            // before Paginate cuts out the requested page.
            var users = Get(out count, out pageCount, filter, null, null, x => x.VPaSysUsersSelectNavigation.Granules)
                                                                                .Filter(data)
                                                                                .Sort(data);

            var result = new PagedResult<THeSetSubjContact>
            {
			    TotalItems = users.Count(),
			    Items = users.Paginate(data)
            };

			return result;
        }

        public void SaveLanguage(int userId, string language)
        {
            // Takes the first row with this AnUserId and stages the new language; it persists only
            // when the context is saved.
            var item = DbEntitySet.FirstOrDefault(q => q.AnUserId == userId);
            item.AcLangId = language;
            DbEntitySet.Update(item);
        }

        public string GetLanguage(int userId)
        {
            // Reads AcLangId from the first row with this AnUserId.
            var lang = DbEntitySet.FirstOrDefault(q => q.AnUserId == userId).AcLangId ;
            return lang;
        }
    }
}
