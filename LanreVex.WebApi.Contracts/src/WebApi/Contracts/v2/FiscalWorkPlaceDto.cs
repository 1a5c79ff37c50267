using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.v2;

/// <summary>
/// Represents a fiscal business establishment (workplace) with address and tax information.
/// Used for billing, invoicing, and tax registration purposes.
/// </summary>
public class FiscalWorkPlaceDto
{
	/// <summary>
	/// Unique numeric identifier of the fiscal workplace (database primary key).
	/// </summary>
	public int Id { get; set; }

	/// <summary>
	/// Business identifier/code used for fiscal transactions.
	/// </summary>
	public string Code { get; set; }

	/// <summary>
	/// Full business name as registered for tax purposes.
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// Organizational unit type classification (Code 312). Defines business entity structure.
	/// </summary>
	public string? MobileType { get; set; }

	/// <summary>
	/// Street name of the business location address.
	/// </summary>
	public string? Street { get; set; }

	/// <summary>
	/// City or municipality of the business location.
	/// </summary>
	public string? City { get; set; }

	/// <summary>
	/// Postal code of the business location.
	/// </summary>
	public string? Post { get; set; }

	/// <summary>
	/// Currency identifier for transactions at this workplace (Code 44).
	/// </summary>
	public string Currency { get; set; } = string.Empty;

	/// <summary>
	/// Business activity or operation description.
	/// </summary>
	public string Note { get; set; } = string.Empty;

	/// <summary>
	/// Special regime or designation for legal entities (Code 254).
	/// </summary>
	public string SpecialPurpose { get; set; } = string.Empty;

	/// <summary>
	/// Cadastral parcel number for property registration.
	/// </summary>
	public string CadastralNumber { get; set; } = string.Empty;

	/// <summary>
	/// Cadastral building section number.
	/// </summary>
	public string CadastralBuildingNumber { get; set; } = string.Empty;

	/// <summary>
	/// Cadastral section number within the cadastral district.
	/// </summary>
	public string CadastralSectionNumber { get; set; } = string.Empty;

	/// <summary>
	/// Administrative municipality name.
	/// </summary>
	public string Municipality { get; set; } = string.Empty;

	/// <summary>
	/// Municipal code identifier.
	/// </summary>
	public string MunicipalityCode { get; set; } = string.Empty;

	/// <summary>
	/// Mobile phone number for customer billing contact (enables printer sync).
	/// </summary>
	public string Mobile { get; set; } = string.Empty;

	/// <summary>
	/// Building/house number.
	/// </summary>
	public string HouseNo { get; set; } = string.Empty;

	/// <summary>
	/// Additional house number or extension (e.g., "A", "1/2").
	/// </summary>
	public string HouseNoAdd { get; set; } = string.Empty;

	/// <summary>
	/// Additional classification for organizational unit type.
	/// </summary>
	public string OtherTypeWp { get; set; } = string.Empty;

	/// <summary>
	/// Operating hours for the workplace.
	/// </summary>
	public string WorkTime { get; set; } = string.Empty;

	/// <summary>
	/// ENU (Electronic Numbering Unit) code.
	/// </summary>
	public string ENUCode { get; set; } = string.Empty;

	/// <summary>
	/// VAT code for tax purposes.
	/// </summary>
	public string VatCode { get; set; } = string.Empty;

	/// <summary>
	/// Workplace code for distinction between different workplaces.
	/// </summary>
	public string WorkPlaceCode { get; set; } = string.Empty;

	/// <summary>
	/// ERP business establishment code. Must be unique in fiscalization system.
	/// Mandatory for ERP developers, DPU, and PDV registration.
	/// Must match the code from fiscalization system.
	/// </summary>
	public string ErpCode { get; set; } = string.Empty;

	/// <summary>
	/// ERP developer identification code. Mandatory for ERP developers, DPU, and PDV registration.
	/// Must match the code from fiscalization system.
	/// </summary>
	public string ErpDeveloperCode { get; set; } = string.Empty;

	/// <summary>
	/// ERP registration type that defines the role of the ERP system.
	/// Possible values: Developer, PDV, DPU, NONE (selected empty on the ERP system form).
	/// </summary>
	public string EnuType { get; set; } = string.Empty;

	/// <summary>
	/// Tax Control Receiver code from the fiscalization system configuration.
	/// </summary>
	public string TcrCode { get; set; } = string.Empty;

	/// <summary>
	/// Work place assignment start date. Defines when this workplace becomes active.
	/// </summary>
	[DataType(DataType.Date)]
	public DateTime DateStart { get; set; }

	/// <summary>
	/// Work place assignment end date. Defines when this workplace becomes inactive.
	/// </summary>
	[DataType(DataType.Date)]
	public DateTime? DateEnd { get; set; }

	/// <summary>
	/// Current status of the fiscal workplace.
	/// Possible values: Applied, Registered, Reserved.
	/// </summary>
	public string? Status { get; set; }

	/// <summary>
	/// Waiting status indicator for the workplace.
	/// </summary>
	public int? Waiting { get; set; }

	/// <summary>
	/// Registration time for the workplace.
	/// </summary>
	public DateTime? RegTime { get; set; }

	/// <summary>
	/// User ID of the worker who clerked the workplace.
	/// References WorkForce.AnQId.
	/// </summary>
	public int? Clerk { get; set; }
}
