/*
 * Reads the VHrPrsnFamilyMember rows of a worker key, either all of them as a composable query or
 * a single one by integer id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrPrsnFamilyMemberManager
    {
        IQueryable<VHrPrsnFamilyMember> GetEmployeeFamilyMembers(string acWorker);

        VHrPrsnFamilyMember GetEmployeeFamilyMember(string acWorker, int id);
    }
}
