/*
 * Input for creating a case: grid filters, cost driver data, parent case, and price labels.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    public class CreateCaseModel
    {
        public CasesGridFilterModel CaseFilters { get; set; }
        public PaCostDrv PaCostDrv { get; set; }
        public string ParentCase { get; set; }
        public string Price1Text { get; set; }
        public string Price2Text { get; set; }
        public string Price3Text { get; set; }
    }
}
