/*
 * Asks for salary data by AcKey, Worker and DocTypes, all three as strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaEmployeeSalaryRequest
    {
        public string AcKey { get; set; }
        public string Worker { get; set; }
        public string DocTypes { get; set; }
    }
}
