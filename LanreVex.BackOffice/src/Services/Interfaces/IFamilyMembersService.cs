/*
 * Declares the contract for a worker's family members: loading them as a list, saving a whole list
 * in one call, adding one member and getting it back, and deleting by worker and integer id. It
 * also provides a dropdown lookup scoped to the worker.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IFamilyMembersService
    {
        Task<IEnumerable<EmployeeFamilyMember>> GetEmployeeFamilyMembersData(string worker);
        Task<StatusResponse> SaveFamilyMemberData(List<EmployeeFamilyMember> model);
        Task<EmployeeFamilyMember> AddFamilyMember(EmployeeFamilyMember model);
        Task<StatusResponse> DeleteFamilyMember(string worker, int id);
        Task<IEnumerable<Select2Response>> GetZSVarPreDropdownValues(string worker);
    }
}
