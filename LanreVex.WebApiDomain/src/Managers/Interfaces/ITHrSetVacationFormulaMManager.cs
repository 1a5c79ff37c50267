using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Vacation formulas of type M.
    /// </summary>
    public interface ITHrSetVacationFormulaMManager
    {
        /// <summary>
        /// Get list of vacation formulas for dropdowns and filters
        /// </summary>
        /// <returns>List of vacation formulas</returns>
        List<string> GetFilterDropdownData();
    }
}
