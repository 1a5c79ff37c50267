/*
 * Pairs evaluation data with the employee it belongs to.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    public class EvaluationViewModel
    {
        public EvaluationData Evaluations { get; set; }
        public EmployeeCreateViewModel Employee { get; set; }
    }
}
