/*
 * Searches THrSetSchoolClass education classes by term, returning a composable query.
 */
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetSchoolClassManager
    {
        IQueryable<THrSetSchoolClass> GetEducationClasses(string searchTerm);
    }
}
