/*
 * Reads and writes subject contact address rows through the shared GDPR manager base. It filters
 * by subject code, by the AnNo number and by the type code "E", whose rows hold an email in
 * AcPhone. Lookups return the first match or null. Create and Update only stamp the user id and
 * UTC time before passing the entity to the tracked set. AddContactData syncs a whole incoming
 * list for one contact: stored rows missing from the list are removed, matching rows are
 * overwritten, and rows with AnQid 0 are inserted with new AnSubNo values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class SubjectContactAddressManager : GDPRManager<THeSetSubjContactAddress>, ISubjectContactAddressManager
    {
        public SubjectContactAddressManager(PantheonDbContext context)
                                            : base(context)
        {
        }
        /// <summary>
        /// Passes only the subject filter to the base Get and discards both out values, so the
        /// caller receives a query rather than a loaded list.
        /// </summary>
        IQueryable<THeSetSubjContactAddress> ISubjectContactAddressManager.Get(string id)
        {
            return Get(out _, out _, x => x.AcSubject == id);
        }
        void ISubjectContactAddressManager.Remove(THeSetSubjContactAddress model)
        {
            DbEntitySet.Remove(model);
        }
        string ISubjectContactAddressManager.GetEmail(string id)
        {
            // Takes the first "E" row for the subject across every AnNo, and returns null when
            // there is no such row.
            var result = Get(out _, out _, x => x.AcSubject == id && x.AcType == "E").FirstOrDefault();
            return result?.AcPhone;
        }

        string ISubjectContactAddressManager.GetUserEmail(string id, int anNo)
        {
            // Works like GetEmail but is limited to one AnNo; for example, a subject with "E" rows
            // at AnNo 1 and 2 yields only the AnNo 2 value when anNo is 2.
            var result = Get(out _, out _, x => x.AcSubject == id && x.AnNo == anNo && x.AcType == "E").FirstOrDefault();
            return result?.AcPhone;
        }

        THeSetSubjContactAddress ISubjectContactAddressManager.GetEmailObject(string subjectId, int anNo)
        {
            var result = Get(out _, out _, x => x.AcSubject == subjectId && x.AnNo == anNo
            && x.AcType == "E").FirstOrDefault();

            return result;
        }

        public IQueryable<THeSetSubjContactAddress> GetWorkerContactData(string worker)
        {
            // The SQL text is read by the resource key Employees.GetContact and bound to the
            // worker argument, so the query itself is defined in that resource rather than here.
            var sqlCommand = SqlResourceHelper.GetResourceContent("Employees.GetContact");

            var wrkContact = SpCall.WithContext(Context)
               .WithSql(sqlCommand)
               .WithParameter("worker", worker)
               .ExecuteScript<THeSetSubjContactAddress>();
            return wrkContact;
        }

        THeSetSubjContactAddress ISubjectContactAddressManager.Create(THeSetSubjContactAddress data, int userId)
        {
            // The insert and change stamps both get the caller's id and the current UTC time, and
            // Add only starts tracking the row.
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
            var model = DbEntitySet.Update(data);
            // Update marks every property as modified; clearing the flag on AnQid keeps that
            // column out of the generated UPDATE.
            model.Property(x => x.AnQid).IsModified = false;
            return model.Entity;
        }

        public THeSetSubjContactAddress CreateEmailObjectWithUser(THeSetSubjContact user, string email)
        {
            // Builds an unsaved "E" row for the contact's subject and AnNo, with AnSubNo fixed at
            // 1 and an empty note; the caller still has to add it.
            return new THeSetSubjContactAddress()
            {
                AcSubject = user.AcSubject,
                AnNo = user.AnNo,
                AnSubNo = 1,
                AcType = "E",
                AcPhone = email,
                AcNote = string.Empty
            };
        }

        public void AddContactData(IEnumerable<THeSetSubjContactAddress> data, THeSetSubjContact subjContact, int userId)
        {
            // Collects the ids of incoming rows that already exist, since AnQid 0 marks a new row;
            // both queries stay deferred until Remove and the loop run them.
            var anQIds = data.Where(s => s.AnQid != 0).Select(a => a.AnQid);
            var diffAddress = DbEntitySet.Where(s => s.AcSubject == subjContact.AcSubject && s.AnNo == subjContact.AnNo && !anQIds.Contains(s.AnQid));
            // A contact AnNo of 0 skips the max lookup, so its new rows start at AnSubNo 1.
            var userNo = subjContact.AnNo;
            // The next AnSubNo continues from the highest stored one for that subject and AnNo, e.g.
            // a max of 3 gives 4 and 5 to two new entries. With no stored row numbering starts
            // from 0.
            var anSubNo = userNo == 0 ? 0 : DbEntitySet.Where(q => q.AcSubject == subjContact.AcSubject && q.AnNo == userNo).Select(q => (int?)q.AnSubNo).Max() ?? 0;
            // The max is read before this removal, so numbers of dropped rows are not reused; for
            // example, stored 1 to 3 with 3 dropped still gives 4 next.
            Remove(diffAddress);
            foreach (var item in data)
            {
                item.AcSubject = subjContact?.AcSubject;
                item.AnNo = subjContact.AnNo;
                // For an existing item, its type, value and note are copied onto the stored row
                // with fresh change stamps. An item with a nonzero AnQid and no stored match is
                // neither updated nor created.
                var cwi = DbEntitySet.Where(s => s.AnQid == item.AnQid && s.AcSubject == subjContact.AcSubject && s.AnNo == subjContact.AnNo).FirstOrDefault();
                if (cwi != null)
                {
                    cwi.AdTimeChg = DateTime.UtcNow;
                    cwi.AnUserChg = userId;
                    cwi.AcType = item.AcType;
                    cwi.AcPhone = item.AcPhone;
                    cwi.AcNote = item.AcNote;
                    var model = DbEntitySet.Update(cwi);
                    model.Property(x => x.AnQid).IsModified = false;
                }
                // New items take the next AnSubNo in list order and get full stamps before being
                // added.
                if (item.AnQid == 0)
                {
                    anSubNo = anSubNo + 1;
                    item.AnSubNo = anSubNo;
                    item.AdTimeIns = DateTime.UtcNow;
                    item.AnUserIns = userId;
                    item.AdTimeChg = DateTime.UtcNow;
                    item.AnUserChg = userId;
                    Create(item);
                }
            }
        }
    }
}
