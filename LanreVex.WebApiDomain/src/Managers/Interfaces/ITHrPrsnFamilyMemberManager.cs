using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Adds, updates and deletes a worker's family members.
    /// </summary>
    public interface ITHrPrsnFamilyMemberManager
    {
        /// <summary>
        /// Update THrPrsnFamilyMember
        /// </summary>
        /// <param name="thrPrsnFamilyMember"></param>
        /// <returns>THrPrsnFamilyMember</returns>
        THrPrsnFamilyMember Update(THrPrsnFamilyMember thrPrsnFamilyMember);

        /// <summary>
        /// Add new family memeber
        /// </summary>
        /// <param name="thrPrsnFamilyMember">Domain model for THrPrsnFamilyMember</param>
        /// <returns>THrPrsnFamilyMember</returns>
        THrPrsnFamilyMember Add(THrPrsnFamilyMember thrPrsnFamilyMember);

        /// <summary>
        /// Removes the member with this worker and id; the result tells whether a row was removed.
        /// </summary>
        bool Delete(string worker, int id);
    }
}
