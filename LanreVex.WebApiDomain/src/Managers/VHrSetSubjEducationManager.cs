/*
 * Looks up subject-education rows in several ways: the whole set loaded at once, a name search, a
 * single row by id or by name, performer and type, and queries by performer or by allowed types.
 * Most methods read DbEntitySet. GetByPerformer goes through Context so that it can include the
 * linked occupation navigation.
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
            // Rows with a blank AcName are dropped in every case. Both sides are lowercased, so
            // "Math" and "math" match the same names.
            return DbEntitySet
                .Where(x => !string.IsNullOrWhiteSpace(x.AcName) && (string.IsNullOrWhiteSpace(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower())));
        }

        public VHrSetSubjEducation GetById(int id)
        {
            return DbEntitySet.Where(s => s.AnQId == id).FirstOrDefault();
        }

        public VHrSetSubjEducation GetSubjectEducation(string funcKnow, string performer, string type)
        {
            // Returns the first row matching all three fields exactly, or null when none does.
            return DbEntitySet.Where(x => x.AcName == funcKnow && x.AcPerformer == performer && x.AcType == type).FirstOrDefault();
        }

        public IQueryable<VHrSetSubjEducation> GetByPerformer(string performer)
        {
            // Each returned row carries its THrSetOccupNavigation, and rows are ordered by AnQId.
            return Context.VHrSetSubjEducation.Include(i => i.THrSetOccupNavigation)
                .Where(s => s.AcPerformer == performer)
                .OrderBy(x => x.AnQId);
        }

        public IQueryable<VHrSetSubjEducation> GetEducationsByPerformerAndName(string performer, string functionalKnowledge, List<string> allowedTypes, string search = "")
        {
            // A row passes if its AcType is in allowedTypes and, when search is given, its
            // lowercased AcName or AcPerformer contains search. Results sort by name, then by
            // performer.
            return DbEntitySet
            .Where(x => allowedTypes.Contains(x.AcType) &&
                        (string.IsNullOrEmpty(search) || x.AcName.ToLower().Contains(search) || x.AcPerformer.ToLower().Contains(search)))
            .OrderBy(x => x.AcName)
            .ThenBy(x => x.AcPerformer);
        }

    }
}
