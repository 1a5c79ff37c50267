/*
 * Manages contact entries (type, value, note) stored under a subject and a contact number. Rows
 * are keyed by AnQid and numbered within a contact by AnSubNo, and each new row takes one above
 * the current maximum. AddContactData reconciles a submitted list against the stored rows: missing
 * ones are removed, matching ones updated and new ones created. The other methods work on single
 * rows, and the worker lookup runs a resource SQL script.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class SubjectContactAddressV2Manager : GDPRManager<THeSetSubjContactAddress>, ISubjectContactAddressV2Manager
    {
        public SubjectContactAddressV2Manager(PantheonDbContext context) : base(context)
        {
        }
        
        public IQueryable<THeSetSubjContactAddress> GetWorkerContactData(string worker)
        {
            // Same resource script as the v1 manager; "worker" binds to its named parameter.
            var sql = SqlResourceHelper.GetResourceContent("Employees.GetContact");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("worker", worker)
                .ExecuteScript<THeSetSubjContactAddress>();
        }

        /// <summary>
        /// Copies the contract fields onto the entity and marks it for update, keeping its key
        /// AnQid out of the update.
        /// </summary>
        public void UpdateContact(THeSetSubjContactAddress entity, SubjectContactAddress contact)
        {
            entity.AcType = contact.Type;
            entity.AcPhone = contact.Value;
            entity.AcNote = contact.Note;
            DbEntitySet.Update(entity).Property(x => x.AnQid).IsModified = false;
        }

        public void AddContactData(IEnumerable<THeSetSubjContactAddress> data, THeSetSubjContact subjContact, int userId)
        {
            // Stored rows of this subject and number whose AnQid is not among the submitted
            // nonzero Ids are the ones to delete, so leaving a row out of the list removes it.
            var todeleteIds = data.Where(s => s.AnQid != 0).Select(a => a.AnQid);
            var todelete = DbEntitySet.Where(s => s.AcSubject == subjContact.AcSubject && s.AnNo == subjContact.AnNo && !todeleteIds.Contains(s.AnQid));

            // Numbering continues from the highest AnSubNo stored under the number of the first
            // submitted existing row. For example, stored rows 1 and 2 plus two new items give 3
            // and 4. With no existing row submitted, numbering starts from 0.
            var userNo = data.Where(q => q.AnQid > 0).Select(q => q.AnNo).FirstOrDefault();
            var anSubNo = userNo == 0 ? 0 : DbEntitySet.Where(q => q.AcSubject == subjContact.AcSubject && q.AnNo == userNo).Select(q => (int?)q.AnSubNo).Max() ?? 0;

            Remove(todelete);

            foreach (var item in data)
            {
                item.AcSubject = subjContact?.AcSubject;
                item.AnNo = subjContact.AnNo;

                // Incoming items that match a stored row of this subject and number copy their
                // type, phone and note onto that row.
                var current = DbEntitySet.Where(s => s.AnQid == item.AnQid && s.AcSubject == subjContact.AcSubject && s.AnNo == subjContact.AnNo).FirstOrDefault();
                if (current != null)
                {
                    current.AdTimeChg = DateTime.UtcNow;
                    current.AnUserChg = userId;
                    current.AcType = item.AcType;
                    current.AcPhone = item.AcPhone;
                    current.AcNote = item.AcNote;
                    DbEntitySet.Update(current).Property(x => x.AnQid).IsModified = false;
                }

                // Items with AnQid 0 are new: each takes the next AnSubNo and gets both insert and
                // change stamps in UTC.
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

        /// <summary>
        /// An unknown id does nothing.
        /// </summary>
        public void DeleteContact(int id)
        {
            var contact = DbEntitySet.FirstOrDefault(c => c.AnQid == id);
            if (contact != null)
            {
                DbEntitySet.Remove(contact);
            }
        }

        public THeSetSubjContactAddress CreateContact(SubjectContactAddress contact, THeSetSubjContact subjContact, int userId)
        {
            // The maximum is taken over every row with this contact number, across subjects: a
            // maximum of 4 gives 5, and no rows give 1.
            var anSubNo = (DbEntitySet.Where(q => q.AnNo == subjContact.AnNo).Max(q => (int?)q.AnSubNo) ?? 0) + 1;

            THeSetSubjContactAddress entity =
                new THeSetSubjContactAddress
                {
                    AcSubject = subjContact.AcSubject,
                    AnNo = subjContact.AnNo,
                    AnSubNo = anSubNo,
                    AcType = contact.Type,
                    AcPhone = contact.Value,
                    AcNote = contact.Note,
                    AdTimeIns = DateTime.UtcNow,
                    AnUserIns = userId,
                    AdTimeChg = DateTime.UtcNow,
                    AnUserChg = userId,
                    AnContactQid = subjContact.AnQid
                };

            Create(entity);

            return entity;
        }
    }
}
