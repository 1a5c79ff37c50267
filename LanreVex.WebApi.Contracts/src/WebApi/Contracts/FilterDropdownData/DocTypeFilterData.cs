/*
 * Filter list entry for a document type, with its code, a display form and a name.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class DocTypeFilterData
    {
        public string DocType { get; set; }
        public string DocTypeView { get; set; }
        public string DocName { get; set; }
    }
}
