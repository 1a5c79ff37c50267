/*
 * Supplies the list of THrSetVacationFormulaM names used as filter choices.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetVacationFormulaMManager : BaseManager<THrSetVacationFormulaM>, ITHrSetVacationFormulaMManager
    {
        public THrSetVacationFormulaMManager(PantheonDbContext context) : base(context) { }

        public List<string> GetFilterDropdownData()
        {
            // Names that are null, empty or only whitespace are skipped. Duplicates are kept, and
            // the list is loaded at once.
            return DbEntitySet.Where(x=> !string.IsNullOrWhiteSpace(x.acName)).Select(x => x.acName).ToList();
        }
    }
}
