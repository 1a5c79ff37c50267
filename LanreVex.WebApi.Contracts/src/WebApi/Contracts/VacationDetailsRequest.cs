/*
 * Asks for a worker's vacation details for one year, optionally narrowed to one period.
 */
namespace LanreVex.WebApi.Contracts
{
    public class VacationDetailsRequest
    {
        public string Worker { get; set; }
        public int Year { get; set; }
        public int? Period { get; set; }
    }
}
