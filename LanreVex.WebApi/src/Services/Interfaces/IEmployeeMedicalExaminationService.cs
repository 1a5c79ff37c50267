/*
 * Declares create, read, update and delete for an employee's medical examinations, keyed by worker
 * code. It also has two lookups whose search text defaults to empty; the set-inspection lookup is
 * also narrowed by a department code.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IEmployeeMedicalExaminationService
    {
        IEnumerable<EmployeeMedicalExamination> GetByWorker(string worker);
        EmployeeMedicalExamination Create(EmployeeMedicalExamination model);
        EmployeeMedicalExamination Update(EmployeeMedicalExamination model);
        StatusResponse Delete(string worker, int id);
        IEnumerable<LookupResponse> GetMedNoteLookup(string search = "");
        IEnumerable<SetInspectLookup> GetSetInspectLookup(string dept, string search = "");
    }
}
