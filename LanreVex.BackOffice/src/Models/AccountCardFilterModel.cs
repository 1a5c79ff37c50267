/*
 * Carries the filter inputs and option lists for an account-card grid. It extends the shared grid
 * filter base with the chosen key, subject, accounts, report type, department and CostDrv, beside
 * the lookup collections offered for each choice.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class AccountCardFilterModel : BaseGridFilterModel
    {
        public string AcKey { get; set; }
        public string SubjectId { get; set; }
        public string Accounts { get; set; }
        public string ReportType { get; set; }
        public string Department { get; set; }
        public string CostDrv { get; set; }
        public List<ReportTreeViewModel> ReportTree { get; set; }
        /// <summary>
        /// SelectedAccounts holds several chosen accounts, while Accounts keeps a single string
        /// form.
        /// </summary>
        public List<string> SelectedAccounts { get; set; }
        public IEnumerable<SetAccountResponse> AccountsList { get; set; }
        public IEnumerable<PaSubject> Subjects { get; set; }
        public IEnumerable<LookupItemResponse> DepartmentsList { get; set; }
        public IEnumerable<LookupItemResponse> CostDrvsList { get; set; }
    }
}
