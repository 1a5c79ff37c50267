/*
 * Builds lookup and typeahead lists from three subject-related managers. Two methods reshape
 * manager results into small contract items with LINQ. The third filters and limits a query, then
 * projects it with AutoMapper.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Services.v2.Interfaces;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class SubjectV2Service : ISubjectV2Service
{
    private readonly ITHrSetOccupManager _tHrSetOccupManager;
    private readonly ITheSubjectManager _theSubjectManager;
    private readonly ISubjectManager _subjectManager;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;

    public SubjectV2Service(ITHrSetOccupManager tHrSetOccupManager, ITheSubjectManager theSubjectManager, ISubjectManager subjectManager,IUnitOfWork unitOfWork, IMapper mapper)
    {
        _tHrSetOccupManager = tHrSetOccupManager;
        _theSubjectManager = theSubjectManager;
        _subjectManager = subjectManager;
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }

    public IEnumerable<ProfessionLookupItemsResult> GetProfessionLookupItems(string searchTerm)
    {
        // Occupations that are null, empty or whitespace are filtered out. The Where and Select
        // are deferred, so the work happens only when the caller enumerates the result.
        var result = _tHrSetOccupManager.ProfessionLookupItems(searchTerm)
            .Where(x => !string.IsNullOrWhiteSpace(x.AcOccup))
            .Select(x => new ProfessionLookupItemsResult
            {
                Name = x.AcName,
                Education = x.AcEducation,
                Profession = x.AcOccup
            }).AsEnumerable();

        return result;
    }

    public IEnumerable<Select2Response> GetEducationPerformersLookupItems(string searchTerm)
    {
        // The subject code becomes the Key and AcName2 becomes the displayed Value for each
        // performer.
        var result = _theSubjectManager.GetEducationPerformers(searchTerm)
            .Select(x => new Select2Response
            {
                Key = x.AcSubject,
                Value = x.AcName2,
               
            }).AsEnumerable();

        return result;
    }

    public IEnumerable<PaSubject> GetDistanceSubjectFiltered(string search)
    {
        // Only subjects whose AcActive is "T" are kept, and at most TypeaheadHelper.MaxFilterTake
        // of them. Because ProjectTo takes an IQueryable, the filter, the limit and the projection
        // all stay part of one query.
        var subjects = _subjectManager.GetDistanceSubjectFiltered(search)
            .Where(x => x.AcActive == "T")
            .Take(TypeaheadHelper.MaxFilterTake);

        return _mapper.ProjectTo<PaSubject>(subjects);
    }
}
