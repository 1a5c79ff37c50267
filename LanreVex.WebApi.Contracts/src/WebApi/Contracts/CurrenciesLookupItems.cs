/*
 * Lookup row for a currency: code, name, integer unit and an optional PowerUnit.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CurrenciesLookupItems
    {
        public string Currency { get; set; }
        public string Name { get; set; }
        public int Unit { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// The only nullable member of this type.
        /// </summary>
        public int? PowerUnit { get; set; }

    }

}
