/*
 * Holds one worker's entry and exit dates, month count, employed-to date and AcPartialCalc value,
 * all nullable.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class SpVacationProportional
    {
        public string? AcWorker { get; set; }
        public DateTime? AdDateEnter { get; set; }
        public DateTime? AdDateExit { get; set; }
        public int? AnMonths { get; set; }
        public DateTime? AdEmployedTo { get; set; }
        public string? AcPartialCalc { get; set; }
    }
}
