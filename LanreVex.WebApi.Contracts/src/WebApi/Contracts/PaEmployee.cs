/*
 * An employee record covering identity and tax data, address and citizenship, job and department,
 * employment dates, vehicle use, grading, family status, and nested work-book, residence and
 * contact-address data. Most dates are nullable, so an unknown date stays null instead of reading
 * as DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PaEmployee
    {
        /// <summary>
        /// Worker is a string held alongside the integer Id further down; this class does not
        /// relate the two.
        /// </summary>
        public string Worker { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string BirthSurname { get; set; }
        public string MiddleName { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public string Post { get; set; }
        public string Town { get; set; }
        public string Address { get; set; }
        public string Country { get; set; }
        public string Citizenship { get; set; }
        public string CountryCitizenship { get; set; }
        public string RegNo { get; set; }
        public string TaxId { get; set; }
        public string TaxIdPrefix { get; set; }
        public string IdentificationNumber { get; set; }
        public string Gender { get; set; }
        public string EmploymentType { get; set; }
        public string Department { get; set; }
        public string Job { get; set; }
        public string JobDescription { get; set; }
        public string BirthPlace { get; set; }
        public string BirthCountry { get; set; }
        public DateTime? Birth { get; set; }
        public DateTime? Enter { get; set; }
        public DateTime? Exit { get; set; }
        public string Email { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Active and Status are strings, unlike the boolean vehicle and SingleParent flags.
        /// </summary>
        public string Active { get; set; }
        public string VehicleRegistrationNumber { get; set; }
        /// <summary>
        /// The three vehicle flags are separate booleans. Nothing here keeps them exclusive, so any
        /// mix of them may be set.
        /// </summary>
        public bool IsCompanyVehicle { get; set; }
        public bool IsRentedVehicle { get; set; }
        public bool IsPersonalVehicle { get; set; }
        /// <summary>
        /// JobId is an optional int, while Job and JobDescription carry text.
        /// </summary>
        public int? JobId { get; set; }
        public string BirthCity { get; set; }
        public string PostFullName { get; set; }
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
        public string Localization { get; set; }
        /// <summary>
        /// FullName is stored as given and is not built from Name and Surname here.
        /// </summary>
        public string FullName { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// Leaders, Residences and ContactAddresses are typed as IEnumerable. Through these
        /// properties they can be read or replaced whole, but not added to.
        /// </summary>
        public IEnumerable<string> Leaders { get; set; }
        public string GradeStatus { get; set; }
        /// <summary>
        /// Grade is an optional decimal, while GradeStatus is text.
        /// </summary>
        public decimal? Grade { get; set; }
        public string CostDrv { get; set; }
        public bool ChangeUserStatus { get; set; }
        public DateTime? Begin { get; set; }
        public string HolidayLoc { get; set; }
        public string Religion { get; set; }
        public string SubjectContact { get; set; }
        public string Zzzsnumber { get; set; }
        public bool SingleParent { get; set; }
        public string MaritalStatus { get; set; }
        public DateTime? MaritalDate { get; set; }
        public EmployeeWorkBookData EmployeeWorkBookData { get; set; }
        public IEnumerable<PersonResidence> Residences { get; set; }
        public IEnumerable<SubjectContactAddress> ContactAddresses { get; set; }
    }
}
