/*
 * Declares subject lookups for professions, education performers and filtered distance subjects,
 * each taking a search string.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ISubjectV2Service
    {
        public IEnumerable<ProfessionLookupItemsResult> GetProfessionLookupItems(string searchTerm);

        public IEnumerable<Select2Response> GetEducationPerformersLookupItems(string searchTerm);

        public IEnumerable<PaSubject> GetDistanceSubjectFiltered(string search);
    }
}
