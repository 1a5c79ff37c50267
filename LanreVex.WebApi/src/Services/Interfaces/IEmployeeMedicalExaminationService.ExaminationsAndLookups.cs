/*
 * Declares medical examination records per worker: listing, create and update returning an
 * EmployeeMedicalExamination, and delete by worker and id.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IEmployeeMedicalExaminationService
    {
        IEnumerable<EmployeeMedicalExamination> GetByWorker(string worker);
        EmployeeMedicalExamination Create(EmployeeMedicalExamination model);
        EmployeeMedicalExamination Update(EmployeeMedicalExamination model);
        StatusResponse Delete(string worker, int id);
        IEnumerable<LookupResponse> GetMedNoteLookup(string search = "");
        /// <summary>
        /// Unlike GetMedNoteLookup, this lookup needs a dept, and its search also defaults to an
        /// empty string.
        /// </summary>
        IEnumerable<SetInspectLookup> GetSetInspectLookup(string dept, string search = "");
    }
}
