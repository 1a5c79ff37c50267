/*
 * Backs the employee create form. It carries personal, address, citizenship, employment and
 * vehicle fields, and SelectLists for the country, citizenship, status, post and religion
 * dropdowns. It also holds nested records such as residences, contact addresses, family members,
 * foreigner, education and health data. Several values come as a text and id pair, such as Country
 * with CountryId and Citizenship with CitizenshipId. Birth, Enter, Exit and Begin are nullable, so
 * each can stay unset.
 */
using LanreVex.BackOffice.Validators;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
	public class EmployeeCreateViewModel
	{
		public string Worker { get; set; }
		public string Name { get; set; }
		public string Surname { get; set; }
		public string MiddleName { get; set; }
		public string Prefix { get; set; }
		public string Suffix { get; set; }
		public string Post { get; set; }
		public string Town { get; set; }
		public string Address { get; set; }
		public string Country { get; set; }
		public string CountryId { get; set; }
		public string Citizenship { get; set; }
		public string CitizenshipId { get; set; }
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
		/// Holds several statuses at once, beside the single Status string above.
		/// </summary>
		public List<string> SelectedStatuses { get; set; }
		public bool Active { get; set; } 	//aktivnost uporabnika v programu, ne pa aktivnost zaposlenega
		public string VehicleRegistrationNumber { get; set; }
		public bool IsCompanyVehicle { get; set; }
		public bool IsRentedVehicle { get; set; }
		public bool IsPersonalVehicle { get; set; }
		public string PostFullName { get; set; }
		public string BirthCity { get; set; }
		public string HolidayLoc { get; set; }
		public string Religion { get; set; }
		/// <summary>
		/// Kept apart from Leaders below as its own list of strings.
		/// </summary>
		public List<string> ActiveLeaders { get; set; }
		public List<string> Leaders { get; set; }
		public List<string> HolidayLocalizations { get; set; }

		/// <summary>
		/// Option lists for the dropdowns; a SelectList also carries its selected value.
		/// </summary>
		public SelectList Countries { get; set; }
		public SelectList Citizenships { get; set; }
		public SelectList PrsnStatuses { get; set; }
		public SelectList Posts { get; set; }
		public SelectList Religions { get; set; }
		public string ProfilePhoto { get; set; }
		public string Avatar { get; set; }

		/// <summary>
		/// Residences and ContactAddresses are IEnumerable, so entries can be enumerated but not
		/// added through these properties.
		/// </summary>
		public IEnumerable<PersonResidence> Residences { get; set; }

		public IEnumerable<SubjectContactAddress> ContactAddresses { get; set; }

		public string SubjectContact { get; set; }

		public EmployeesFilterData EmployeesFilterData { get; set; }
		public string Localization { get; set; }

		/// <summary>
		/// Numeric id, separate from the Worker string.
		/// </summary>
		public int Id { get; set; }
		public string GoogleApiKey { get; set; }
		public bool ChangeUserStatus { get; set; }

		public DateTime? Begin { get; set; }

		public EmployeeCreateFilterData EmployeeCreateFilterData { get; set; }

		public EmployeeWorkBookData EmployeeWorkBookData { get; set; }
		public IEnumerable<EmployeeFamilyMember> EmployeeFamilyMember { get; set; }

		/// <summary>
		/// A List, unlike the IEnumerable family members above, so entries can be added in place.
		/// </summary>
		public List<EmployeeVariousBookletData> EmployeeVariousBookletData { get; set; }

		/// <summary>
		/// CurrentForeigner and CurrentEducation are single entries held beside their full
		/// sequences, Foreigners and Educations.
		/// </summary>
		public Foreigner CurrentForeigner { get; set; }
		public IEnumerable<Foreigner> Foreigners { get; set; }

		public EmployeeEducation CurrentEducation { get; set; }
		public IEnumerable<EmployeeEducation> Educations { get; set; }

		public EmployeeHealthData EmployeeHealthData { get; set; }
	}
}
