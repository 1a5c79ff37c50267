/*
 * Carries an employee's personal record: names, addresses, citizenship, tax and registration
 * numbers, job placement, employment dates, vehicle flags, and residence, contact and family
 * collections. Most string properties default to an empty string rather than null. The dates and
 * nested collections stay null until filled, so callers must check those for null but can read the
 * plain strings directly.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2;

public class Employee
{
    public string Worker { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Surname { get; set; } = string.Empty;
    public string BirthSurname { get; set; } = string.Empty;
    public string MiddleName { get; set; } = string.Empty;
    public string Prefix { get; set; } = string.Empty;
    public string Suffix { get; set; } = string.Empty;
    public string Post { get; set; } = string.Empty;
    public string Town { get; set; } = string.Empty;
    public string Address { get; set; } = string.Empty;
    public string Country { get; set; } = string.Empty;
    public string Citizenship { get; set; } = string.Empty;
    public string CountryCitizenship { get; set; } = string.Empty;
    public string RegNo { get; set; } = string.Empty;
    public string TaxId { get; set; } = string.Empty;
    public string TaxIdPrefix { get; set; } = string.Empty;
    public string IdentificationNumber { get; set; } = string.Empty;
    public string Gender { get; set; } = string.Empty;
    public string EmploymentType { get; set; } = string.Empty;
    public string Department { get; set; } = string.Empty;
    public string Job { get; set; } = string.Empty;
    public string JobDescription { get; set; } = string.Empty;
    public string BirthPlace { get; set; } = string.Empty;
    public string BirthCountry { get; set; } = string.Empty;
    public DateTime? Birth { get; set; }
    public DateTime? Enter { get; set; }
    public DateTime? Exit { get; set; }
    public string Email { get; set; } = string.Empty;
    public string Status { get; set; } = string.Empty;
    /// <summary>
    /// Active is a bool beside the text Status, and nothing in this class keeps the two in step.
    /// </summary>
    public bool Active { get; set; }
    public string VehicleRegistrationNumber { get; set; } = string.Empty;
    /// <summary>
    /// The three vehicle flags are separate booleans, so the class allows none of them, or several
    /// at once, to be true.
    /// </summary>
    public bool IsCompanyVehicle { get; set; }
    public bool IsRentedVehicle { get; set; }
    public bool IsPrivateVehicle { get; set; }
    public int? JobId { get; set; }
    public string BirthCity { get; set; } = string.Empty;
    public string PostFullName { get; set; } = string.Empty;
    public string? ProfilePhoto { get; set; }
    public string? Avatar { get; set; }
    public string? Localization { get; set; }
    /// <summary>
    /// FullName is not built from Name and Surname here; it is a separate value that starts empty.
    /// </summary>
    public string? FullName { get; set; } = string.Empty;
    /// <summary>
    /// Id starts at 0, so an unset employee cannot be told apart from one whose Id really is 0.
    /// </summary>
    public int Id { get; set; } = 0;
    public IEnumerable<string>? Leaders { get; set; }
    public string? GradeStatus { get; set; }
    public decimal? Grade { get; set; }
    public string? CostDrv { get; set; }
    public bool ChangeUserStatus { get; set; }
    public DateTime? Begin { get; set; }
    public string? HolidayLoc { get; set; }
    public string? Religion { get; set; }
    public string? SubjectContact { get; set; }
    public string? Zzzsnumber { get; set; }
    public bool SingleParent { get; set; } = false;
    public string? MaritalStatus { get; set; }
    public DateTime? MaritalDate { get; set; }
    public string? Note { get; set; }

    /// <summary>
    /// These collections are null, not empty, when not supplied.
    /// </summary>
    public IEnumerable<PersonResidence>? Residences { get; set;}
    public IEnumerable<SubjectContactAddress>? ContactAddresses { get; set; }
    public IEnumerable<EmployeeFamilyMember>? FamilyMembers { get; set; }
    public IEnumerable<string>? EmploymentStatuses { get; set; }
}
