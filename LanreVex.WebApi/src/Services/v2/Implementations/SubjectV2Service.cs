/*
 * Provides subject-related typeahead lookups for professions, education performers and active
 * subjects found by a distance filter. Each method shapes a manager query into response items and
 * returns it without materializing it, except the subject search, which AutoMapper projects into
 * PaSubject. The unit of work is injected but none of these reads saves anything.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class SubjectV2Service : ISubjectV2Service
{
    private readonly ITHrSetOccupManager _tHrSetOccupManager;
    private readonly ITheSubjectManager _theSubjectManager;
    private readonly ISubjectManager _subjectManager;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;

    public SubjectV2Service(
        ITHrSetOccupManager tHrSetOccupManager,
        ITheSubjectManager theSubjectManager,
        ISubjectManager subjectManager,
        IUnitOfWork unitOfWork,
        IMapper mapper)
    {
        _tHrSetOccupManager = tHrSetOccupManager;
        _theSubjectManager = theSubjectManager;
        _subjectManager = subjectManager;
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }

    public IEnumerable<ProfessionLookupItemsResult> GetProfessionLookupItems(string searchTerm)
    {
        // Entries with a blank occupation are dropped before mapping. The query runs when the
        // caller enumerates the result.
        var items = _tHrSetOccupManager.ProfessionLookupItems(searchTerm)
            .Where(x => !string.IsNullOrWhiteSpace(x.AcOccup))
            .Select(x => new ProfessionLookupItemsResult
            {
                Name = x.AcName,
                Education = x.AcEducation,
                Profession = x.AcOccup
            })
            .AsEnumerable();

        return items;
    }

    public IEnumerable<Select2Response> GetEducationPerformersLookupItems(string searchTerm)
    {
        // Each performer maps to a key/value pair, with AcSubject as the key and AcName2 as the
        // shown value.
        var items = _theSubjectManager.GetEducationPerformers(searchTerm)
            .Select(x => new Select2Response
            {
                Key = x.AcSubject,
                Value = x.AcName2
            })
            .AsEnumerable();

        return items;
    }

    public IEnumerable<PaSubject> GetDistanceSubjectFiltered(string search)
    {
        // Only subjects with AcActive "T" are kept, capped at TypeaheadHelper.MaxFilterTake rows.
        var subjectFiltered = _subjectManager.GetDistanceSubjectFiltered(search)
            .Where(x => x.AcActive == "T")
            .Take(TypeaheadHelper.MaxFilterTake);

        // ProjectTo builds the PaSubject mapping into the query itself, using the mapper's
        // configuration, instead of mapping loaded entities.
        return _mapper.ProjectTo<PaSubject>(subjectFiltered);
    }
}
