/*
 * Pairs a criteria code with the text to filter by.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class FilterCriteria
    {
        public string CriteriaCode { get; set; }
        public string Text { get; set; }
    }
}
