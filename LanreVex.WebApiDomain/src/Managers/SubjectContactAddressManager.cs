/*
 * Reads and writes contact address rows, where each row holds one contact value in AcPhone, tagged
 * by a one-letter AcType code ("E", "@", "F" or "V") and keyed by subject and user number. The
 * lookups build filtered queries through the base Get and take the first match. GetUserContacts
 * instead loads all four known types in one query and splits them in memory. Create, Update and
 * AddContactData stamp change times and the acting user id before handing entities to DbEntitySet
 * or base helpers. New rows get an AnSubNo that continues after the highest existing value.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class SubjectContactAddressManager : GDPRManager<THeSetSubjContactAddress>, ISubjectContactAddressManager
    {
        /// <summary>
        /// GetUserContacts keeps only these four types; rows of any other type stored for the same
        /// subject and user number are left out of its result.
        /// </summary>
        private readonly List<string> contactTypes = new List<string>() { "E", "@", "F", "V" };
        public SubjectContactAddressManager(PantheonDbContext context)
            : base(context)
        { }

        /// <summary>
        /// Returns a deferred query over every row of the subject across all user numbers; the two
        /// discarded out values come from the base Get.
        /// </summary>
        IQueryable<THeSetSubjContactAddress> ISubjectContactAddressManager.Get(string id) => Get(out _, out _, x => x.AcSubject == id);

        void ISubjectContactAddressManager.Remove(THeSetSubjContactAddress model) => DbEntitySet.Remove(model);

        /// <summary>
        /// Unlike the lookups below, this ignores AnNo, so with several user numbers it returns
        /// whichever "E" row the query yields first, or null when none exists.
        /// </summary>
        string ISubjectContactAddressManager.GetEmail(string id) => Get(out _, out _, x => x.AcSubject == id && x.AcType == "E").FirstOrDefault()?.AcPhone;
        string ISubjectContactAddressManager.GetUserEmail(string id, int anNo) => Get(out _, out _, x => x.AcSubject == id && x.AnNo == anNo && x.AcType == "E").FirstOrDefault()?.AcPhone;
        string ISubjectContactAddressManager.GetUserMFAEmail(string id, int anNo) => Get(out _, out _, x => x.AcSubject == id && x.AnNo == anNo && x.AcType == "@").FirstOrDefault()?.AcPhone;
        string ISubjectContactAddressManager.GetUserPhone(string id, int anNo) => Get(out _, out _, x => x.AcSubject == id && x.AnNo == anNo && x.AcType == "F").FirstOrDefault()?.AcPhone;
        string ISubjectContactAddressManager.GetMfaViberPhone(string id, int anNo) => Get(out _, out _, x => x.AcSubject == id && x.AnNo == anNo && x.AcType == "V").FirstOrDefault()?.AcPhone;

        public IQueryable<THeSetSubjContactAddress> GetSubjContacts(string id, int anNo)
        {
            return Get(out _, out _, x => x.AcSubject == id && x.AnNo == anNo);
        }

        /// <summary>
        /// One query fetches rows of the four known types, and the per-type pick then runs on the
        /// in-memory list; if two rows share a type, the first returned wins, so rows E, F, F give
        /// Email and the first F as Phone, with MfaEmail and MfaViberPhone null.
        /// </summary>
        public UserContacts GetUserContacts(string id, int anNo)
        {
            var userContacts = GetSubjContacts(id, anNo)
                .Where(x => contactTypes.Contains(x.AcType))
                .Select(x => new UserContact { Type = x.AcType, Contact = x.AcPhone }).ToList();

            return new UserContacts()
            {
                Email = userContacts.FirstOrDefault(x => x.Type == "E")?.Contact,
                MfaEmail = userContacts.FirstOrDefault(x => x.Type == "@")?.Contact,
                Phone = userContacts.FirstOrDefault(x => x.Type == "F")?.Contact,
                MfaViberPhone = userContacts.FirstOrDefault(x => x.Type == "V")?.Contact
            };
        }

        THeSetSubjContactAddress ISubjectContactAddressManager.GetEmailObject(string subjectId, int anNo) => Get(out _, out _, x => x.AcSubject == subjectId && x.AnNo == anNo && x.AcType == "E").FirstOrDefault();

        THeSetSubjContactAddress ISubjectContactAddressManager.GetMfaEmailObject(string subjectId, int anNo) => Get(out _, out _, x => x.AcSubject == subjectId && x.AnNo == anNo && x.AcType == "@").FirstOrDefault();
        THeSetSubjContactAddress ISubjectContactAddressManager.GetPhoneObject(string subjectId, int anNo) => Get(out _, out _, x => x.AcSubject == subjectId && x.AnNo == anNo && x.AcType == "F").FirstOrDefault();

        /// <summary>
        /// The SQL text comes from the embedded resource "Employees.GetContact" and is run with the
        /// single parameter "worker".
        /// </summary>
        public IQueryable<THeSetSubjContactAddress> GetWorkerContactData(string worker)
        {
            var sql = SqlResourceHelper.GetResourceContent("Employees.GetContact");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("worker", worker)
                .ExecuteScript<THeSetSubjContactAddress>();
        }

        THeSetSubjContactAddress ISubjectContactAddressManager.Create(THeSetSubjContactAddress data, int userId)
        {
            // Insert and change stamps both take the current UTC time and the same user id, so a
            // new row starts with creation equal to last change.
            data.AdTimeIns = DateTime.UtcNow;
            data.AnUserIns = userId;

            data.AdTimeChg = DateTime.UtcNow;
            data.AnUserChg = userId;

            return DbEntitySet.Add(data).Entity;
        }

        THeSetSubjContactAddress ISubjectContactAddressManager.Update(THeSetSubjContactAddress data, int userId)
        {
            data.AdTimeChg = DateTime.UtcNow;
            data.AnUserChg = userId;

            // Update marks the whole entity as modified; excluding AnQid afterwards keeps the key
            // column out of the written values.
            var existingRecord = DbEntitySet.Update(data);
            existingRecord.Property(x => x.AnQid).IsModified = false;
            return existingRecord.Entity;
        }
        public THeSetSubjContactAddress CreateEmailObjectWithUser(THeSetSubjContact user, string email)
        {
            // AnSubNo is the highest AnSubNo for this user number plus one, so a maximum of 3
            // yields 4; the object is only built here and not added to DbEntitySet.
            var addressCount = GetAddressCount(user.AnNo);

            return new THeSetSubjContactAddress {
                AcSubject = user.AcSubject,
                AnNo = user.AnNo,
                AnSubNo = addressCount + 1,
                AcType = "E",
                AcPhone = email,
                AcNote = string.Empty,
                AnContactQid = user.AnQid
            };
        }

        public THeSetSubjContactAddress CreateMfaEmailObjectWithUser(THeSetSubjContact user, string mfaEmail)
        {
            var addressCount = GetAddressCount(user.AnNo);

            return new THeSetSubjContactAddress
            {
                AcSubject = user.AcSubject,
                AnNo = user.AnNo,
                AnSubNo = addressCount + 1,
                AcType = "@",
                AcPhone = mfaEmail,
                AcNote = string.Empty,
                AnContactQid = user.AnQid
            };
        }

        public THeSetSubjContactAddress CreatePhoneObjectWithUser(THeSetSubjContact user, string phone)
        {
            var addressCount = GetAddressCount(user.AnNo);

            return new THeSetSubjContactAddress
            {
                AcSubject = user.AcSubject,
                AnNo = user.AnNo,
                AnSubNo = addressCount + 1,
                AcType = "F",
                AcPhone = phone,
                AcNote = string.Empty,
                AnContactQid = user.AnQid
            };
        }

        public THeSetSubjContactAddress CreateViberPhoneObjectWithUser(THeSetSubjContact user, string phone)
        {
            var addressCount = GetAddressCount(user.AnNo);

            return new THeSetSubjContactAddress
            {
                AcSubject = user.AcSubject,
                AnNo = user.AnNo,
                AnSubNo = addressCount + 1,
                AcType = "V",
                AcPhone = phone,
                AcNote = string.Empty,
                AnContactQid = user.AnQid
            };
        }


        public void AddContactData(IEnumerable<THeSetSubjContactAddress> data, THeSetSubjContact subjContact, int userId)
        {

            // Incoming items with a nonzero AnQid count as already stored; this stays a deferred
            // query over data and is evaluated inside the delete query below.
            var existingQIds = data.Where(s => s.AnQid != 0).Select(a => a.AnQid);
            // Stored rows of this subject and user number whose AnQid is absent from the incoming
            // ids are deleted, so an empty data removes every row of that pair.
            var recordsToDelete = DbEntitySet.Where(s => s.AcSubject == subjContact.AcSubject && s.AnNo == subjContact.AnNo && !existingQIds.Contains(s.AnQid));
            var userNo = subjContact.AnNo;
            // The numbering base is read before the removal. New items continue after the highest
            // AnSubNo of this subject and user number, even if that row is about to be deleted;
            // 0 starts numbering at 1.
            var count = userNo == 0 ? 0 : DbEntitySet.Where(q => q.AcSubject == subjContact.AcSubject && q.AnNo == userNo).Select(q => (int?)q.AnSubNo).Max() ?? 0;

            Remove(recordsToDelete);

            // Each item is forced onto the given subject and user number before being matched,
            // whatever values it arrived with.
            foreach (var item in data)
            {
                item.AcSubject = subjContact?.AcSubject;
                item.AnNo = subjContact.AnNo;

                // Items with a nonzero AnQid that has no stored row of this subject and user are
                // neither updated nor created.
                var existingContact = DbEntitySet.Where(s => s.AnQid == item.AnQid && s.AcSubject == subjContact.AcSubject && s.AnNo == subjContact.AnNo).FirstOrDefault();

                // Only type, value, note and the change stamp are copied onto the tracked row;
                // other fields of the item, such as AnSubNo, are not carried over.
                if (existingContact != null)
                {
                    existingContact.AdTimeChg = DateTime.UtcNow;
                    existingContact.AnUserChg = userId;
                    existingContact.AcType = item.AcType;
                    existingContact.AcPhone = item.AcPhone;
                    existingContact.AcNote = item.AcNote;

                    var updatedContact = DbEntitySet.Update(existingContact);
                    updatedContact.Property(x => x.AnQid).IsModified = false;
                }

                // AnQid 0 marks a new item: with a base of 5, two new items get AnSubNo 6 and 7,
                // in the order they appear in data.
                if (item.AnQid == 0)
                {
                    count += 1;
                    item.AnSubNo = count;
                    item.AdTimeIns = DateTime.UtcNow;
                    item.AnUserIns = userId;

                    item.AdTimeChg = DateTime.UtcNow;
                    item.AnUserChg = userId;
                    Create(item);
                }
            }
        }

        /// <summary>
        /// Filters by AnNo alone, so rows of other subjects with the same user number raise the
        /// result; it runs a count query first so Max is not called on an empty set, and returns 0
        /// when there are no rows.
        /// </summary>
        public int GetAddressCount(int anNo)
        {
            if (DbEntitySet.Where(x => x.AnNo == anNo).Count() == 0)
            {
                return 0;
            }
            else
            {
                var count = DbEntitySet.Where(x => x.AnNo == anNo).Max(x => x.AnSubNo);
                return count;
            }

        }
    }
}
