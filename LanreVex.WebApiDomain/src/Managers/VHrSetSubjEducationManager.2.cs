/*
 * Looks up subject education entries in several ways: the whole table as a list, name searches as
 * deferred queries, single rows by id or by exact name, performer and type, and a performer's rows
 * with their occupation loaded. The single-row lookups return null when nothing matches.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetSubjEducationManager : BaseManager<VHrSetSubjEducation>, IVHrSetSubjEducationManager
    {
        public VHrSetSubjEducationManager(PantheonDbContext context) : base(context) { }

        public List<VHrSetSubjEducation> Get()
        {
            return DbEntitySet.ToList();
        }
        public IQueryable<VHrSetSubjEducation> GetEducations(string searchTerm = "")
        {
            // Rows with a blank AcName are always dropped, and both the name and the term are
            // lowered, so "Math" matches "MATHEMATICS".
            return DbEntitySet.Where(x => !string.IsNullOrWhiteSpace(x.AcName) && (string.IsNullOrWhiteSpace(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower())));
        }

        public VHrSetSubjEducation GetById(int id)
        {
            return DbEntitySet.Where(s => s.AnQId == id).FirstOrDefault();
        }

        public VHrSetSubjEducation GetSubjectEducation(string funcKnow, string performer, string type)
        {
            // All three fields must match exactly; if several rows match, the first one the
            // database returns is used.
            return DbEntitySet.Where(x => x.AcName == funcKnow && x.AcPerformer == performer && x.AcType == type).FirstOrDefault();
        }

        public IQueryable<VHrSetSubjEducation> GetByPerformer(string performer)
        {
            // Eager-loads THrSetOccupNavigation, so callers can read the occupation without a
            // second query.
            return Context.VHrSetSubjEducation
                .Include(i => i.THrSetOccupNavigation)
                .Where(s => s.AcPerformer == performer).OrderBy(x => x.AnQId);
        }

        public IQueryable<VHrSetSubjEducation> GetEducationsByPerformerAndName(string performer, string functionalKnowledge, List<string> allowedTypes, string search = "")
        {
            return DbEntitySet.Where(x => allowedTypes.Contains(x.AcType) && (string.IsNullOrEmpty(search) || x.AcName.ToLower().Contains(search) || x.AcPerformer.ToLower().Contains(search))).OrderBy(x => x.AcName).ThenBy(x => x.AcPerformer);
        }
    }
}
