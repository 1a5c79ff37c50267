/*
 * Manages subject contact records over the entity set inherited from GDPRManager. Create numbers a
 * new contact from current maxima and Update shields its keys; both only stage changes, while
 * Delete saves at once. Single lookups go through the base Get with a filter and optional include
 * paths, then SingleOrDefault, which throws when more than one row matches. The list query builds
 * one predicate from the request, starting with the hidden-granule filter. It then adds include
 * paths, the Filter and Sort extensions and a final descending order on AnUserId.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjContactManager : GDPRManager<THeSetSubjContact>, ITHeSetSubjContactManager
    {
        public THeSetSubjContactManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THeSetSubjContact> Get()
        {
            return DbEntitySet;
        }

        public THeSetSubjContact Create(THeSetSubjContact contact)
        {
            int userId;
            int no;
            // The next user id is one above the highest across all contacts; an empty table starts
            // at 1.
            userId = (DbEntitySet.Max(e => (int?)e.AnUserId) ?? 0) + 1;
            // AnNo numbers contacts within one subject, so the first contact of a subject gets 1.
            no = (DbEntitySet.Where(e => e.AcSubject == contact.AcSubject).Max(e => (int?)e.AnNo) ?? 0) + 1;
            contact.AnUserId = userId;
            contact.AnNo = no;
            // Only adds the contact to the set; nothing is saved here, so the caller must save
            // before the new numbers reach the database.
            return DbEntitySet.Add(contact).Entity;
        }

        public THeSetSubjContact Update(THeSetSubjContact contact)
        {
            var entity = DbEntitySet.Update(contact).Entity;
            // Update marks every property modified, so these lines must run after it; they clear
            // AnUserId and AnQid, leaving their stored values unchanged whatever the incoming
            // contact holds.
            Context.Entry(contact).Property(x => x.AnUserId).IsModified = false;
            Context.Entry(contact).Property(x => x.AnQid).IsModified = false;
            return entity;
        }

        public IEnumerable<THeSetSubjContact> GetContactsBySubject(string subject)
        {
            return DbEntitySet.Where(x => x.AcSubject == subject).ToList();
        }

        public THeSetSubjContact GetById(int id)
        {
            // Same lookup as GetByQId, but it also loads the contact's granules through
            // VPaSysUsersSelectNavigation.
            return Get(out _, out _, x => x.AnQid == id, null, null,
                new Expression<Func<THeSetSubjContact, object>>[] { x => x.VPaSysUsersSelectNavigation.Granules }).SingleOrDefault();
        }

        public THeSetSubjContact GetByQId(int? id)
        {
            return Get(out _, out _, x => x.AnQid == id, null, null, null).SingleOrDefault();
        }

        public THeSetSubjContact GetByUsername(string userName)
        {
            return Get(out _, out _, x => x.AcUserId == userName, null, null, null).SingleOrDefault();
        }

        public THeSetSubjContact GetByWorker(string worker)
        {
            return Get(out _, out _, x => x.AcWorkerContact == worker, null, null, null).SingleOrDefault();
        }

        public IQueryable<THeSetSubjContact> Get(SELTATIXUserListRequest data)
        {
            var userFilter = GetHiddenGranuleUserFilter(data.IncludeGranulesFromLocalLicense);
            // A row must have AcUserId, and the "AD" user, compared in upper case, is dropped
            // unless IncludeAdmin is true. Status, when given, must equal AcActive, and
            // LocalLicenceOnly keeps rows with null or empty AcLicDataBase. Keywords match by
            // prefix on name, surname, code, AcUserId or the text of AnUserId, so "12" matches
            // user 125.
            var predicate = ExpressionHelper<THeSetSubjContact>.And(userFilter, x => x.AcUserId != null &&
            (data.IncludeAdmin == true || x.AcUserId.ToUpper() != "AD") &&
            ((!string.IsNullOrEmpty(data.Status)) ? (x.AcActive == data.Status) : true) &&
            (!data.LocalLicenceOnly || (data.LocalLicenceOnly && (x.AcLicDataBase == null || x.AcLicDataBase == ""))) &&
            (string.IsNullOrEmpty(data.Keywords) ||
            (!string.IsNullOrEmpty(x.AcName) && x.AcName.StartsWith(data.Keywords)) ||
            (!string.IsNullOrEmpty(x.AcSurname) && x.AcSurname.StartsWith(data.Keywords)) ||
            (!string.IsNullOrEmpty(x.AcCode) && x.AcCode.StartsWith(data.Keywords)) ||
            (!string.IsNullOrEmpty(x.AcUserId) && x.AcUserId.StartsWith(data.Keywords)) ||
            (x.AnUserId.ToString().StartsWith(data.Keywords))));

            if (!string.IsNullOrEmpty(data.Granules))
            {
                // Split does not trim, so "A, B" looks for the codes "A" and " B". A contact
                // passes when any granule with a non-blank value has one of the listed codes.
                var granules = data.Granules.Split(',');
                predicate = ExpressionHelper<THeSetSubjContact>.And(predicate, x =>
                x.VPaSysUsersSelectNavigation != null &&
                    x.VPaSysUsersSelectNavigation.Granules
                    .Where(g =>
                    !string.IsNullOrEmpty(g.AcValue) &&
                    !string.IsNullOrWhiteSpace(g.AcValue) &&
                    granules.Contains(g.SetGranulesNavigation.AcGranule))
                    .Any());
            }

            if (!string.IsNullOrEmpty(data.Keywords))
            {
                // The granule-title test is joined by Or to the whole predicate built so far. A
                // contact whose granule title contains the keywords is therefore returned even if
                // it fails the status, admin or granule conditions above.
                predicate = FilterGranulesByKeywords(predicate, data.Keywords);
            }

            // The include paths load granules and their settings for the result; OrderByDescending
            // on AnUserId runs last, after the request's Filter and Sort.
            return Get(out _, out _, predicate, null, null,
                new Expression<Func<THeSetSubjContact, object>>[]
                {
                    x => x.VPaSysUsersSelectNavigation.Granules
                        .Where(g => !string.IsNullOrEmpty(g.AcValue) && !string.IsNullOrWhiteSpace(g.AcValue))
                })
                .Include(x => x.VPaSysUsersSelectNavigation)
                .ThenInclude(x => x.Granules)
                .ThenInclude(x => x.SetGranulesNavigation)
                .Filter(data)
                .Sort(data)
                .OrderByDescending(x => x.AnUserId);
        }

        public void SaveLanguage(int userId, string language)
        {
            THeSetSubjContact user = DbEntitySet.FirstOrDefault(q => q.AnUserId == userId);
            user.AcLangId = language;
            // Only stages the change; saving is left to the caller.
            DbEntitySet.Update(user);
        }

        public bool Delete(string id)
        {
            // Only the first contact with this worker is removed, and the removal is saved at
            // once.
            var entity = DbEntitySet.Where(s => s.AcWorkerContact == id).FirstOrDefault();

            if (entity != null)
            {
                DbEntitySet.Remove(entity);
                Context.SaveChanges();
            }

            // This check runs after the save, so true means a contact with this worker still
            // exists, as when two contacts shared it; false means none remain.
            return DbEntitySet.Any(s => s.AcWorkerContact == id);
        }

        public string GetUserLicenses(int qid)
        {
            // Null when no contact has this AnQid.
            return DbEntitySet.Where(x => x.AnQid == qid).Select(x => x.AcUserLicence).FirstOrDefault();
        }

        /// <summary>
        /// Hides users whose set granules are all hidden ones, known to the local licence but not to
        /// SELTATIX's granule settings; users with no set granule stay listed.
        /// </summary>
        private static Expression<Func<THeSetSubjContact, bool>> GetHiddenGranuleUserFilter(bool includeGranulesFromLocalLicense)
        {
            // A true flag turns the filter off. Otherwise a contact stays when it has no
            // navigation, has no granule whose value is other than null, empty or "F" (so "F"
            // counts as unset), or has at least one such granule with SetGranulesNavigation.
            return x => includeGranulesFromLocalLicense || x.VPaSysUsersSelectNavigation == null ||
                !x.VPaSysUsersSelectNavigation.Granules.Any(g => g.AcValue != null && g.AcValue != "" && g.AcValue != "F") ||
                x.VPaSysUsersSelectNavigation.Granules.Any(g => g.SetGranulesNavigation != null && g.AcValue != null && g.AcValue != "" && g.AcValue != "F");
        }

        private Expression<Func<THeSetSubjContact, bool>> FilterGranulesByKeywords(Expression<Func<THeSetSubjContact, bool>> filter, string keywords)
        {
            // Unlike the prefix tests on names, this matches the keywords anywhere in a granule
            // title. It counts only granules that have settings and a value that is neither empty
            // nor "F".
            return ExpressionHelper<THeSetSubjContact>.Or(filter, x =>
            x.VPaSysUsersSelectNavigation != null &&
            x.VPaSysUsersSelectNavigation.Granules != null &&
            x.VPaSysUsersSelectNavigation.Granules.Count > 0 &&
            x.VPaSysUsersSelectNavigation.Granules
            .Where(y =>
            y.SetGranulesNavigation != null &&
            !string.IsNullOrEmpty(y.AcValue) &&
            y.AcValue != "F" &&
            y.SetGranulesNavigation.AcTitle.Contains(keywords))
            .Any());
        }
    }
}
