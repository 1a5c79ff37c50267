/*
 * Holds one company record as a flat set of string fields plus two integer values, with no logic;
 * strings start null and the integers zero until set.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// CompleteAddress is a separate property, so setting Street, StreetNumber, Town or ZipCode
    /// does not update it, and nothing here builds it from them.
    /// </summary>
    public class AjpesSearchViewModel
    {
        public int Selector { get; set; }
        public int Unit { get; set; }
        public string SubjectId { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Street { get; set; }
        public string StreetNumber { get; set; }
        public string Town { get; set; }
        public string ZipCode { get; set; }
        public string Region { get; set; }
        public string VAT { get; set; }
        public string CountryId { get; set; }
        public string VATPrefix { get; set; }
        public string WayOfSale { get; set; }
        public string CompleteAddress { get; set; }
        public string RegNo { get; set; }
        public string BankAccountNumbers { get; set; }
        public string Url { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
    }
}
