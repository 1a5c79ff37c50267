/*
 * Holds one family member of a worker. It covers identity and birth details, permanent and
 * temporary residence, and the relation to the worker. It also covers insurance, visa, school,
 * maternity and breastfeeding periods, and the income and maintenance figures.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class EmployeeFamilyMember
    {
        public int AnId { get; set; }
        public string AcWorker { get; set; }
        public string AcSurname { get; set; }
        public string AcName { get; set; }
        public string AcUcn { get; set; }
        public DateTime? AdDateBirth { get; set; }
        public string AcCitizenship { get; set; }
        /// <summary>
        /// Permanent residence uses the AcResidPerm prefix and temporary residence uses the
        /// AcResidTemp prefix. Each has a street, city, municipality and country, and a post field
        /// declared further down.
        /// </summary>
        public string AcResidPermStreet { get; set; }
        public string AcResidPermCity { get; set; }
        public string AcResidPermMunicip { get; set; }
        public string AcResidPermCountry { get; set; }
        public string AcResidTempStreet { get; set; }
        public string AcResidTempCity { get; set; }
        public string AcResidTempMunicip { get; set; }
        public string AcResidTempCountry { get; set; }
        public string AcRelative { get; set; }
        public DateTime? AdInsuredUntil { get; set; }
        public DateTime? AdVisaTo { get; set; }
        public DateTime? AdDateSchoolTo { get; set; }
        public string AcSex { get; set; }
        public string AcResidPermPost { get; set; }
        public string AcResidTempPost { get; set; }
        /// <summary>
        /// AcUpheld is a bool, although the other Ac-prefixed fields in this type are strings.
        /// </summary>
        public bool AcUpheld { get; set; }
        public string AcTaxId { get; set; }
        public string AcInsuredId { get; set; }
        public string AcPhone { get; set; }
        public string AcBirthPost { get; set; }
        public string AcBirthCity { get; set; }
        public string AcBirthSurname { get; set; }
        public DateTime? AdVisaFrom { get; set; }
        public string AcCountryCitizenship { get; set; }
        /// <summary>
        /// Both amounts are nullable decimals, so a missing income or percentage stays null instead
        /// of zero.
        /// </summary>
        public decimal? AnMemberIncome { get; set; }
        public decimal? AnPercentMaintenance { get; set; }
        public string AcSecondRelative { get; set; }
        /// <summary>
        /// Maternity and breastfeeding are each stored as a pair of nullable begin and end dates,
        /// and this type does not relate the two dates to each other.
        /// </summary>
        public DateTime? AdMaternityBegin { get; set; }
        public DateTime? AdMaternityEnd { get; set; }
        public DateTime? AdBreastfeedingBegin { get; set; }
        public DateTime? AdBreastfeedingEnd { get; set; }
        public string AcAdoptive { get; set; }
        public DateTime? AdInsuredStart { get; set; }
        public string AcInsureType { get; set; }
        public string CalcZSVarPre { get; set; }
        public int AnQId { get; set; }
    }
}
