/*
 * Declares subject search and dropdown operations, for all subjects and separately for buyers,
 * suppliers and distance subjects. It also declares the institution data for a performer.
 * Education and safety-at-work entries are managed through matching add, edit and delete calls.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ISubjectsService
    {
        Task<IEnumerable<SubjectShortResponse>> SearchSubjects(string searchTerm);
        Task<IEnumerable<PaSubject>> SearchBuyers(string searchTerm);
        Task<IEnumerable<PaSubject>> SearchSuppliers(string searchTerm);
        Task<IEnumerable<PaSubject>> SearchDistanceSubjects(string searchTerm);
        /// <summary>
        /// Despite taking a parameter named searchTerm, this returns a single PaSubject rather than
        /// a list.
        /// </summary>
        Task<PaSubject> GetSubjectById(string searchTerm);
        /// <summary>
        /// With the default useSubjectAsValue of false, the caller keeps whatever value the
        /// implementation normally uses; passing true asks for the subject to be used as each
        /// option's value.
        /// </summary>
        Task<IEnumerable<Select2Response>> SubjectDropdownValues(string searchTerm, bool useSubjectAsValue = false);
        /// <summary>
        /// Both parameters are optional, so it can be called with no arguments at all.
        /// </summary>
        Task<IEnumerable<Select2Response>> SubjectDropdownValuesForCaseParticipants(string searchTerm = "", bool useSubjectAsValue = false);
        Task<IEnumerable<Select2Response>> ProfessionDropdownValues(string searchTerm);
        Task<IEnumerable<LookupItemResponse>> BuyerDropdownValues(string searchTerm);
        Task<SubjectInstitution> GetInstitutionsData(string performer);
        Task<StatusResponse> SaveSubjectInstitutionType(ChangeSubjectInstitution data);
        Task<List<EducationTypeFilterData>> GetEducationTypes();
        /// <summary>
        /// The add and edit calls return the Education entry instead of a status, so callers get
        /// the stored entry back.
        /// </summary>
        Task<Education> EditInstitutionEducation(Education data);
        Task<Education> AddInstitutionEducation(Education data);
        /// <summary>
        /// Deletes are keyed by the integer qId and report their outcome through an
        /// InstitutionDeleteResponse.
        /// </summary>
        Task<InstitutionDeleteResponse> DeleteInstitutionEducation(int qId);
        /// <summary>
        /// Safety-at-work entries share the Education type and the same add, edit and delete
        /// pattern as education entries.
        /// </summary>
        Task<Education> AddInstitutionSafetyAtWork(Education data);
        Task<Education> EditInstitutionSafetyAtWork(Education data);
        Task<InstitutionDeleteResponse> DeleteInstitutionSafetyAtWork(int qId);
        Task<IEnumerable<Select2Response>> SetSubjTrvlDropdownValues(string searchTerm);

    }
}
