/*
 * Forwards subject, buyer, supplier, profession and institution education or safety-at-work
 * requests to a remote web API through the injected helper, and attaches the current user's API
 * token to every call. Each method builds one relative route and awaits the helper's typed result.
 * The search term goes into the route itself, into an anonymous object given as an extra argument,
 * or into a request body. The dropdown methods also reshape lookup results into key and text
 * pairs. The class keeps no state besides the helper, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class SubjectsService : ISubjectsService
    {
        /// <summary>
        /// The only dependency, shared by every method.
        /// </summary>
        private readonly IPantheonApiHelper _apiHelper;

        public SubjectsService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// The term is placed in the URL path itself, unlike the sibling searches, which pass it as
        /// an object.
        /// </summary>
        public async Task<IEnumerable<PaSubject>> SearchBuyers(string searchTerm)
        {
            return await _apiHelper.GetAsync<IEnumerable<PaSubject>>(CurrentUser.PantheonWebApiToken,
                $"/Subject/GetFilteredBuyers/{searchTerm}");
        }

        /// <summary>
        /// Uses POST with a SearchRequest body rather than GET.
        /// </summary>
        public async Task<IEnumerable<PaSubject>> SearchSuppliers(string searchTerm)
        {
            return await _apiHelper.PostAsync<IEnumerable<PaSubject>>(CurrentUser.PantheonWebApiToken,
                "/Subject/GetFilteredSuppliers/", new LanreVex.WebApi.Contracts.SearchRequest { Search = searchTerm });
        }

        /// <summary>
        /// Returns the short response shape instead of PaSubject.
        /// </summary>
        public async Task<IEnumerable<SubjectShortResponse>> SearchSubjects(string searchTerm)
        {
            return await _apiHelper.GetAsync<IEnumerable<SubjectShortResponse>>(CurrentUser.PantheonWebApiToken,
                "v1/travel-orders/subjects/", new { Subject = searchTerm });
        }

        
        public async Task<IEnumerable<PaSubject>> SearchDistanceSubjects(string searchTerm)
        {
            return await _apiHelper.GetAsync<IEnumerable<PaSubject>>(CurrentUser.PantheonWebApiToken,
                "/Subject/GetDistanceSubjectFiltered/", new { Subject = searchTerm });
        }

        /// <summary>
        /// The identifier is sent under the property name Subject in a POST body.
        /// </summary>
        public async Task<PaSubject> GetSubjectById(string searchTerm)
        {
            return await _apiHelper.PostAsync<PaSubject>(CurrentUser.PantheonWebApiToken,
                "/Subject/GetById/", new { Subject = searchTerm });
        }

        /// <summary>
        /// Key is always the subject code. Value is either that code alone or a pipe-joined label;
        /// for example, Subject "S1", Name "North", Address "Main 1" and Post "1000" give "S1 |
        /// North | Main 1 | 1000". Null fields render as empty text between the pipes.
        /// </summary>
        public async Task<IEnumerable<Select2Response>> SubjectDropdownValues(string searchTerm = "",
            bool useSubjectAsValue = false)
        {
            var response = await _apiHelper.GetAsync<IEnumerable<SubjectLookupItemsResult>>(CurrentUser.PantheonWebApiToken,
                "/subject/searchsubjects-lookupitems", new { SearchTerm = searchTerm });

            // Select is deferred, so the projection runs only when the caller enumerates the
            // result. A null response would make Select throw.
            return response.Select(x => new Select2Response
            {
                Key = x.Subject,
                Value = useSubjectAsValue ? x.Subject : $"{x.Subject} | {x.Name} | {x.Address} | {x.Post}"
            });
        }

        /// <summary>
        /// Builds the same kind of label from another endpoint, without the post part, and the
        /// value is never just the code.
        /// </summary>
        public async Task<IEnumerable<Select2Response>> SubjectDropdownValuesForCaseParticipants(string searchTerm = "",
            bool useSubjectAsValue = false)
        {
            var response = await _apiHelper.GetAsync<IEnumerable<SubjectLookupItemsResult>>(CurrentUser.PantheonWebApiToken,
                "/subject/warehouses-subjects-lookupitems", new { SearchTerm = searchTerm });

            return response.Select(x => new Select2Response
            {
                Key = x.Subject,
                Value = $"{x.Subject} | {x.Name} | {x.Address}"
            });
        }
        
        /// <summary>
        /// The label format matches the full label of SubjectDropdownValues, but the data comes
        /// from a separate lookup endpoint.
        /// </summary>
        public async Task<IEnumerable<Select2Response>> SetSubjTrvlDropdownValues(string searchTerm = "")
        {
            var response = await _apiHelper.GetAsync<IEnumerable<SubjectLookupItemsResult>>(CurrentUser.PantheonWebApiToken,
                "/subject/setsubjtrvl-lookupitems", new { SearchTerm = searchTerm });

            return response.Select(x => new Select2Response
            {
                Key = x.Subject,
                Value = $"{x.Subject} | {x.Name} | {x.Address} | {x.Post}"
            });
        }

        /// <summary>
        /// Keys on the profession code and labels it with education and name.
        /// </summary>
        public async Task<IEnumerable<Select2Response>> ProfessionDropdownValues(string searchTerm = "")
        {
            var response = await _apiHelper.GetAsync<IEnumerable<ProfessionLookupItemsResult>>(CurrentUser.PantheonWebApiToken,
                "/subject/profession-lookupitems", new { SearchTerm = searchTerm });

            return response.Select(x => new Select2Response
            {
                Key = x.Profession,
                Value = $"{x.Profession} | {x.Education} | {x.Name}"
            });
        }

        public async Task<IEnumerable<LookupItemResponse>> BuyerDropdownValues(string searchTerm = "")
        {
            var response = await _apiHelper.GetAsync<IEnumerable<BuyerLookupItemsResult>>(CurrentUser.PantheonWebApiToken,
                "/subject/getfilteredbuyers-lookup", new { SearchTerm = searchTerm });

            return response.Select(x => new LookupItemResponse
            {
                Key = x.Subject,
                Designation = $"{x.Subject} - {x.Name?.Substring(0, Math.Min(x.Name.Length, 20))}"
            });
        }

        /// <summary>
        /// The performer value is passed under the property name perfomer.
        /// </summary>
        public async Task<SubjectInstitution> GetInstitutionsData(string performer)
        {
            return await _apiHelper.GetAsync<SubjectInstitution>(CurrentUser.PantheonWebApiToken,
                "/Subject/GetInstitutionsData/", new { perfomer = performer });
        }

        public async Task<StatusResponse> SaveSubjectInstitutionType(ChangeSubjectInstitution data)
        {
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken,
                "/Subject/SaveSubjectInstitutionType/", data);
        }

        /// <summary>
        /// Copies the helper's result into a List.
        /// </summary>
        public async Task<List<EducationTypeFilterData>> GetEducationTypes()
        {
            return (await _apiHelper.GetAsync<IEnumerable<EducationTypeFilterData>>(CurrentUser.PantheonWebApiToken,
                "/Subject/GetEducationTypes/")).ToList();
        }

        /// <summary>
        /// Edits go by PUT to the bare /Subject route, while adds use POST on their own route.
        /// </summary>
        public async Task<Education> EditInstitutionEducation(Education data)
        {
            return await _apiHelper.PutAsync<Education>(CurrentUser.PantheonWebApiToken,
                        "/Subject", data);
        }

        public async Task<Education> AddInstitutionEducation(Education data)
        {
            return await _apiHelper.PostAsync<Education>(CurrentUser.PantheonWebApiToken,
               "/Subject/AddInstitutionEducation", data);
        }
        /// <summary>
        /// The id is formatted into the route path rather than sent in a body.
        /// </summary>
        public async Task<InstitutionDeleteResponse> DeleteInstitutionEducation(int qId)
        {
            return await _apiHelper.DeleteAsync<InstitutionDeleteResponse>(CurrentUser.PantheonWebApiToken,
                string.Format("/Subject/DeleteInstitutionEducation/{0}", qId));
        }

        /// <summary>
        /// The safety-at-work calls mirror the education add, edit and delete calls and use the
        /// same Education type.
        /// </summary>
        public async Task<Education> AddInstitutionSafetyAtWork(Education data)
        {
            return await _apiHelper.PostAsync<Education>(CurrentUser.PantheonWebApiToken,
               "/Subject/AddInstitutionSafetyAtWork", data);
        }

        /// <summary>
        /// Unlike the education edit, this PUT names its own route.
        /// </summary>
        public async Task<Education> EditInstitutionSafetyAtWork(Education data)
        {
            return await _apiHelper.PutAsync<Education>(CurrentUser.PantheonWebApiToken,
                        "/Subject/UpdateInstitutionSafetyAtWork", data);
        }

        public async Task<InstitutionDeleteResponse> DeleteInstitutionSafetyAtWork(int qId)
        {
            return await _apiHelper.DeleteAsync<InstitutionDeleteResponse>(CurrentUser.PantheonWebApiToken,
                string.Format("/Subject/DeleteInstitutionSafetyAtWork/{0}", qId));
        }
    }
}
