/*
 * Keeps one editable remark per subject. Save edits the remark that GetBySubjectId returns, or
 * creates one with insert audit fields, an empty status and AcPersonal "F". It then sets the
 * trimmed note and the change audit fields. Changes are only staged; the caller saves.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjRemarkManager : BaseManager<THeSetSubjRemark>, ITHeSetSubjRemarkManager
    {
        public THeSetSubjRemarkManager(PantheonDbContext context) : base(context)
        {
        }

        public THeSetSubjRemark Save(int userId, string subjectId, string note)
        {
            var existingRemark = GetBySubjectId(subjectId);
            if (existingRemark == null)
            {
                existingRemark = new THeSetSubjRemark
                {
                    AcSubject = subjectId,
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now,
                    AcStatus = string.Empty,
                    AcPersonal = "F"
                };
            }
            existingRemark.AcNote = note?.Trim();
            existingRemark.AnUserChg = userId;
            existingRemark.AdTimeChg = DateTime.Now;

            // A new remark has no AnQid yet, so it is added; an existing one is updated.
            if (existingRemark.AnQid > 0)
            {
                DbEntitySet.Update(existingRemark);
            }
            else
            {
                DbEntitySet.Add(existingRemark);
            }

            return existingRemark;
        }

        public THeSetSubjRemark GetBySubjectId(string subjectId)
        {
            // Ordering by AnNo makes the subject's lowest-numbered remark the one returned, or
            // null when the subject has none.
            return DbEntitySet
                .OrderBy(q => q.AnNo)
                .FirstOrDefault(q => q.AcSubject == subjectId);
        }

    }
}
