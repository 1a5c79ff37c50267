/*
 * Declares a lookup from one criteria string to a sequence of strings.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetVacationFormulaManager
    {

        IEnumerable<string> GetAutomaticCriteria(string criteria);
    }
}
