/*
 * Typeahead suggestion for a tariff, adding code, name, rate and AnQid to the shared typeahead
 * base.
 */
using LanreVex.BackOffice.Models.Typeahead;

namespace LanreVex.BackOffice.Models
{
    public class CustTariffTypeaheadViewModel : TypeaheadBaseViewModel
    {
        public string CustTariff { get; set; }
        public string Name { get; set; }
        public decimal Rate { get; set; }
        public int AnQid { get; set; }
    }
}
