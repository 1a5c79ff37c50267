/*
 * Keeps a subject contact's address entries (type, phone value, note) in the entity set that the
 * GDPRManager base exposes. AddContactData brings the stored rows for one AcSubject and AnNo in
 * line with a submitted list. Rows that are not in the list are removed, matching rows are
 * updated, and items with AnQid 0 are numbered and created. CreateContact and UpdateContact map a
 * single SubjectContactAddress contract onto an entity, and DeleteContact removes a row by AnQid.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class SubjectContactAddressV2Manager : GDPRManager<THeSetSubjContactAddress>, ISubjectContactAddressV2Manager
    {
        public SubjectContactAddressV2Manager(PantheonDbContext context) : base(context) { }
        /// <summary>
        /// Copies type, value and note from the contract but, unlike AddContactData, leaves the
        /// change time and user as they were.
        /// </summary>
        public void UpdateContact(THeSetSubjContactAddress entity, SubjectContactAddress contact)
        {
            entity.AcType = contact.Type;
            entity.AcPhone = contact.Value;
            entity.AcNote = contact.Note;

            // Marks the entity as updated but keeps AnQid out of the update, so the key column is
            // not written.
            DbEntitySet.Update(entity).Property(x => x.AnQid).IsModified = false;
        }
        public void AddContactData(IEnumerable<THeSetSubjContactAddress> data, THeSetSubjContact subjContact, int userId)
        {
            // These are the ids of submitted items that already exist. New items carry AnQid 0 and
            // are left out.
            var anQIds = data.Where(s => s.AnQid != 0).Select(a => a.AnQid);
            // Stored rows of this contact whose AnQid was not submitted. For example, stored 5, 6,
            // 7 with submitted 5, 7 selects 6 for deletion.
            var toDelete = DbEntitySet.Where(s => s.AcSubject == subjContact.AcSubject && s.AnNo == subjContact.AnNo
                                                                                    && !anQIds.Contains(s.AnQid));
            var userNo = data.Where(q => q.AnQid > 0).Select(q => q.AnNo).FirstOrDefault();
            // Numbering goes on from this subject's highest AnSubNo under the AnNo of the first
            // existing item, e.g. max 3 gives new entries 4, 5. With no existing item it starts
            // at 0, so new entries get 1, 2.
            var anSubNo = userNo == 0 ? 0 : DbEntitySet.Where(q => q.AcSubject == subjContact.AcSubject && q.AnNo == userNo).Select(q => (int?)q.AnSubNo).Max() ?? 0;

            // Removes the unsubmitted rows before the remaining items are updated or created.
            Remove(toDelete);

            foreach (var item in data)
            {
                item.AcSubject = subjContact?.AcSubject;
                item.AnNo = subjContact.AnNo;
                // An item with a nonzero AnQid that has no stored match under this contact is
                // neither updated nor created.
                var entity = DbEntitySet.Where(s => s.AnQid == item.AnQid && s.AcSubject == subjContact.AcSubject
                                                                          && s.AnNo == subjContact.AnNo).FirstOrDefault();
                if (entity != null)
                {
                    entity.AdTimeChg = DateTime.UtcNow;
                    entity.AnUserChg = userId;
                    entity.AcType = item.AcType;
                    entity.AcPhone = item.AcPhone;
                    entity.AcNote = item.AcNote;

                    DbEntitySet.Update(entity).Property(x => x.AnQid).IsModified = false;
                }
                // New items take the next sub number and get insert and change stamps set to now
                // and this user.
                if (item.AnQid == 0)
                {
                    anSubNo++;
                    item.AnSubNo = anSubNo;
                    item.AdTimeIns = DateTime.UtcNow;
                    item.AnUserIns = userId;
                    item.AdTimeChg = DateTime.UtcNow;
                    item.AnUserChg = userId;

                    Create(item);
                }
            }
        }
        public void DeleteContact(int id)
        {
            // Does nothing when no row has this AnQid.
            var entity = DbEntitySet.Where(c => c.AnQid == id).FirstOrDefault();

            if (entity != null)
            {
                DbEntitySet.Remove(entity);
            }
        }
        public THeSetSubjContactAddress CreateContact(SubjectContactAddress contact, THeSetSubjContact subjContact, int userId)
        {
            // The cast to int? makes Max return null on no rows, so the first entry gets 1. With a
            // highest AnSubNo of 2, the new entry gets 3.
            var anSubNo = DbEntitySet.Where(q => q.AnNo == subjContact.AnNo).Max(q => (int?)q.AnSubNo) ?? 0;
            anSubNo++;

            // AnContactQid links the new row to the parent contact's AnQid.
            var subContact = new THeSetSubjContactAddress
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

            Create(subContact);

            return subContact;
        }
    }
}
