/*
 * Keeps one note per subject. Save reuses the row GetBySubjectId returns, or builds a new one with
 * insert stamps, an empty status and personal flag "F". It then sets the trimmed note and change
 * stamps and stages an add or update for the caller to commit.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjRemarkManager : BaseManager<THeSetSubjRemark>, ITHeSetSubjRemarkManager
    {
		public THeSetSubjRemarkManager(PantheonDbContext context) : base(context)
		{
		}

        public THeSetSubjRemark Save(int userId, string subjectId, string note)
        {
            var entity = GetBySubjectId(subjectId);

            if (entity == null)
            {
                entity = new THeSetSubjRemark
                {
                    AcSubject = subjectId,
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now,
                    AcStatus = "",
                    AcPersonal = "F"
                };
            }

            entity.AcNote = note?.Trim();
            entity.AnUserChg = userId;
            entity.AdTimeChg = DateTime.Now;


            // A row loaded from the set has AnQid above zero and is updated; otherwise it is
            // added.
            if (entity.AnQid > 0)
            {
                DbEntitySet.Update(entity);
            }
            else
            {
                DbEntitySet.Add(entity);
            }

            return entity;
        }

        public THeSetSubjRemark GetBySubjectId(string subjectId)
        {
            // When several rows share the subject, the lowest AnNo wins, so Save edits that row.
            return DbEntitySet
                .OrderBy(q => q.AnNo)
                .FirstOrDefault(q => q.AcSubject == subjectId);
        }

       

    }
}
