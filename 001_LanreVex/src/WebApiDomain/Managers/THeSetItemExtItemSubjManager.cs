/*
 * Maintains THeSetItemExtItemSubj rows. Save maps a SetItemCode onto a new or loaded row, and the
 * other methods find rows by Qid or by ident and subject, or remove one. Nothing here calls
 * SaveChanges, so changes stay tracked in the context until it is saved.
 */
using System;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetItemExtItemSubjManager : BaseManager<THeSetItemExtItemSubj>, ITHeSetItemExtItemSubjManager
    {
        public THeSetItemExtItemSubjManager(PantheonDbContext context)
            : base(context)
        {
        }

        public void Save(SetItemCode model, int userId)
        {
            var data = DbEntitySet.FirstOrDefault(q => q.AnQid == model.Qid);
            if (data == null)
            {
                // Insert audit fields are set only on creation, so an existing row keeps its
                // original creator and time.
                data = new THeSetItemExtItemSubj()
                {
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now
                };
            }

            data.AcIdent = model.Ident;
            data.AcSubject = model.Subject;
            // A null code or name becomes an empty string and a null type becomes "P"; the three
            // flags are stored as "T"/"F" text.
            data.AcCode = model.Code ?? string.Empty;
            data.AcName = model.Name ?? string.Empty;
            data.AcType = model.Type ?? "P";
            data.AcDefault = model.IsDefault ? "T" : "F";
            data.AcIsSKU = model.IsSKU ? "T" : "F";
            data.AcIsGTIN = model.IsGTIN ? "T" : "F";
            data.AnUserChg = userId;
            data.AdTimeChg = DateTime.Now;

            // A loaded row has a nonzero key and is updated. A new one still has the default key
            // and is added, so a Qid that matches no row leads to an insert.
            if (data.AnQid != default)
            {
                DbEntitySet.Update(data);
            }
            else
            {
                DbEntitySet.Add(data);
            }
        }

        public THeSetItemExtItemSubj GetSetItem(string ident, string subject)
        {
            return DbEntitySet
                .FirstOrDefault(q => q.AcIdent == ident && q.AcSubject == subject);
        }

        public THeSetItemExtItemSubj GetByQid(int qId)
        {
            return DbEntitySet
                .FirstOrDefault(q => q.AnQid == qId);
        }

        public IQueryable<THeSetItemExtItemSubj> GetByIdent(string ident)
        {
            // All rows share the filtered AcIdent, so the result is effectively ordered by
            // AcSubject.
            return DbEntitySet
                .Where(q => q.AcIdent == ident)
                .OrderBy(o => o.AcIdent)
                .ThenBy(t => t.AcSubject);
        }

        public void Delete(int qId)
        {
            var data = DbEntitySet
                .FirstOrDefault(q => q.AnQid == qId);

            if (data == null)
            {
                return;
            }

            DbEntitySet.Remove(data);
        }
    }
}
