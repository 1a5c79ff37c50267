using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.BackOffice.Enums;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// Lookup items as the id/text pairs a Select2 dropdown reads.
    /// </summary>
    public static class Select2Helper
    {
        /// <summary>
        /// The text is "code - name", or the name alone when showCode is false; a search term keeps
        /// the items whose text holds it, whatever the case.
        /// </summary>
        public static IEnumerable<object> ToSelect2DropdownItems(this IEnumerable<LookupItemResponse> items, string searchTerm = null, bool showCode = true)
        {
            return items
                .Select(x => new { id = x.Key?.ToString(), text = showCode ? x.Text : x.Name })
                .Where(x => string.IsNullOrEmpty(searchTerm) || (x.text ?? string.Empty).IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) >= 0)
                .ToList();
        }

        /// <summary>
        /// On a phone only the surname and name; elsewhere the code, the full name, the job and the
        /// department, e.g. "0042 | Novak Ana | Cashier | Sales".
        /// </summary>
        public static string FormatEmployeeDropdownColumns(bool isMobile, EmpLookupItemsResult employee)
        {
            string fullName = (employee.AcSurname + " " + employee.AcName).Trim();
            if (isMobile)
                return fullName;
            return string.Join(Select2Symbols.Delimiter, new[] { employee.AcWorker, fullName, employee.AcJob, employee.AcDept }.Where(s => !string.IsNullOrEmpty(s)));
        }
    }
}
