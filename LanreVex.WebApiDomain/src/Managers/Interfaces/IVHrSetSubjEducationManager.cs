/*
 * Reads VHrSetSubjEducation records in several ways: the full set as a materialized list, one
 * record by integer id, searchable or performer-scoped queries, and a single match on three
 * strings. The members that return queries stay composable, so callers can filter or page them
 * further.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVHrSetSubjEducationManager
{
    List<VHrSetSubjEducation> Get();
    VHrSetSubjEducation GetById(int id);
    IQueryable<VHrSetSubjEducation> GetEducations(string searchTerm = "");
    VHrSetSubjEducation GetSubjectEducation(string funcKnow, string performer, string type);
    IQueryable<VHrSetSubjEducation> GetByPerformer(string performer);
    /// <summary>
    /// Only search has a default, so performer, functionalKnowledge and allowedTypes must always be
    /// supplied.
    /// </summary>
    IQueryable<VHrSetSubjEducation> GetEducationsByPerformerAndName(
        string performer,
        string functionalKnowledge,
        List<string> allowedTypes,
        string search = "");
}
