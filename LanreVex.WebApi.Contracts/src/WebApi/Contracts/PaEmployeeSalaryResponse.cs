/*
 * Salary data for one employee and one calculation: identity, department, vacation, gross, net and
 * payable amounts, reductions, tax and contribution bases and rates, and detail lists.
 * PayrollPayment gives hours and a gross amount per payment. PayrollItem is a bare name-amount
 * pair shared by Deductions, Bonuses, Additions and Pdpz, so the list an item sits in is the only
 * thing that says what it is.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PaEmployeeSalaryData
    {
        public string AcKey { get; set; }
        public string Worker { get; set; }
        public string IdentificationNumber { get; set; }
        public string TaxId { get; set; }
        public string RegNo { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public decimal VacationUsed { get; set; }
        /// <summary>
        /// Vacation is a whole number, while VacationUsed and VacationLastYear are decimals, so
        /// those two can hold fractional values.
        /// </summary>
        public int Vacation { get; set; }
        public decimal VacationLastYear { get; set; }
        /// <summary>
        /// Both period bounds are strings, not dates.
        /// </summary>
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
        public string CompanyLogo { get; set; }
        public string CostCenter { get; set; }
        public string PersonalAccount { get; set; }
        public decimal IncomeTax { get; set; }
        /// <summary>
        /// Each rate sits next to its amount and base, but nothing here computes one from the
        /// others.
        /// </summary>
        public decimal IncomeTaxRate { get; set; }
        public decimal Contributions { get; set; }
        public decimal ContributionsRate { get; set; }
        public decimal BasisForContributions { get; set; }
        public decimal BasisForIncomeTax { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset one reads as DateTime.MinValue.
        /// </summary>
        public DateTime PaymentDate { get; set; }
        public DateTime CalcDate { get; set; }

        public ICollection<PayrollPayment> Payments { get; set; }
        public ICollection<PayrollItem> Deductions { get; set; }
        public ICollection<PayrollItem> Bonuses { get; set; }
        public ICollection<PayrollItem> Additions { get; set; }
        public ICollection<PayrollItem> Pdpz { get; set; }
        public ICollection<Contribution> ContributionsFromSalary { get; set; }
        public ICollection<Contribution> ContributionsToSalary { get; set; }
        public ICollection<PaEmployeeSalaryCustomData> EmployeeCustomData { get; set; }

    }

    public class PayrollPayment
    {
        public string Payment { get; set; }
        public decimal Hours { get; set; }
        public decimal GrossAmount { get; set; }
    }

    public class PayrollItem
    {
        public string Name { get; set; }
        public decimal Amount { get; set; }
    }
}
