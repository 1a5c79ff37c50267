/*
 * Stages inserts, updates and removals of THrPrsnFamilyMember rows and numbers each new member per
 * worker in Add. Nothing here saves, so callers must call SaveChanges to persist the changes.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnFamilyMemberManager : BaseManager<THrPrsnFamilyMember>, ITHrPrsnFamilyMemberManager
    {
        public THrPrsnFamilyMemberManager(PantheonDbContext context) : base(context)
        {
        }

        public THrPrsnFamilyMember Add(THrPrsnFamilyMember thrPrsnFamilyMember)
        {
            // The new AnId is one more than the worker's highest AnId, counted from saved rows.
            thrPrsnFamilyMember.AnId = GetIdForNewFamilyMember(thrPrsnFamilyMember.AcWorker);
            return DbEntitySet.Add(thrPrsnFamilyMember).Entity;
        }

        public THrPrsnFamilyMember Update(THrPrsnFamilyMember thrPrsnFamilyMember)
        {
            var entity = DbEntitySet.Update(thrPrsnFamilyMember);
            // AnQid is kept out of the written columns; every other column is overwritten from the
            // argument.
            entity.Property(x => x.AnQid).IsModified = false;
            return entity.Entity;
        }

        public bool Delete(string worker, int id)
        {
            // Matches on worker and the per-worker AnId, and returns false when no such member
            // exists.
            var thrPrsnFamilyMember = DbEntitySet.Where(s => s.AcWorker == worker && s.AnId == id).FirstOrDefault();

            if (thrPrsnFamilyMember != null)
            {
                Remove(thrPrsnFamilyMember);
                return true;
            }

            return false;
        }

        private int GetIdForNewFamilyMember(string worker)
        {
            var familyMembers = DbEntitySet.Where(x => x.AcWorker == worker);

            // With no members the result is 1; AnId values 1 and 2 give 3.
            if (!familyMembers.Any())
                return 1;
            return familyMembers.Max(x => x.AnId) + 1;
        }
    }
}
