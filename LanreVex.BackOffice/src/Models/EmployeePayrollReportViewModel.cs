/*
 * Carries one employee's payroll report. It holds identity fields, vacation counts, and period and
 * payment dates as strings. It also holds salary totals and reductions, contribution and income
 * tax amounts with their rates and bases, and lists of payments, deductions, bonuses, additions,
 * contributions and custom data.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class EmployeePayrollReportViewModel
    {
        public string AcKey { get; set; }
        public string Worker { get; set; }
        public string IdentificationNumber { get; set; }
        public string TaxId { get; set; }
        public string RegNo { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        /// <summary>
        /// VacationUsed and VacationLastYear are decimal while Vacation is int, so 3.5 fits
        /// VacationUsed but Vacation holds whole numbers only.
        /// </summary>
        public decimal VacationUsed { get; set; }
        public int Vacation { get; set; }
        public decimal VacationLastYear { get; set; }
        public string PeriodMin { get; set; }
        public string PeriodMax { get; set; }
        public int JobId { get; set; }
        public string DocTypeName { get; set; }
        public string Department { get; set; }
        public string DepartmentName { get; set; }
        public decimal GrossSalary { get; set; }
        public decimal NetSalary { get; set; }
        public decimal ForPayment { get; set; }
        public decimal GeneralReduction { get; set; }
        public decimal PersonalReduction { get; set; }
        public decimal AdditionalReduction { get; set; }
        public string PaymentDate { get; set; }
        public string CalcDate { get; set; }
        public string AccountingNumber { get; set; }
        public string CostCenter { get; set; }
        public string PersonalAccount { get; set; }
        public string CompanyLogo { get; set; }

        /// <summary>
        /// Contributions and IncomeTax are each grouped with a rate and a basis, but these are
        /// plain settable values; nothing in this class computes an amount from its rate and basis.
        /// </summary>
        public decimal Contributions { get; set; }
        public decimal ContributionsRate { get; set; }
        public decimal BasisForContributions { get; set; }
        public decimal IncomeTax { get; set; }
        public decimal IncomeTaxRate { get; set; }
        public decimal BasisForIncomeTax { get; set; }

        /// <summary>
        /// Deductions, Bonuses, Additions and Pdpz share the PayrollItem type, while contributions
        /// are split into two separate Contribution lists.
        /// </summary>
        public List<PayrollPayment> Payments { get; set; }
        public List<PayrollItem> Deductions { get; set; }
        public List<PayrollItem> Bonuses { get; set; }
        public List<PayrollItem> Additions { get; set; }
        public List<PayrollItem> Pdpz { get; set; }
        public List<Contribution> ContributionsFromSalary { get; set; }
        public List<Contribution> ContributionsToSalary { get; set; }
        public ICollection<PaEmployeeSalaryCustomData> EmployeeCustomData { get; set; }
    }
}
