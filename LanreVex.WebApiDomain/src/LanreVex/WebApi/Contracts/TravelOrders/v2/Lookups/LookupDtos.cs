using static LanreVex.WebApi.Contracts.TravelOrders.TravelOrdersEnums;
using static LanreVex.WebApi.Contracts.TravelOrders.v2.TravelOrdersEnums;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2.Lookups;

/// <summary>
/// Bank account data transfer object for lookup.
/// </summary>
public class BankAccountLookupItem
{
	/// <summary>
	/// Unique identifier of the bank account (QID reference).
	/// </summary>
	public int AnNo { get; set; }

	/// <summary>
	/// Flag indicating if this is the default account.
	/// </summary>
	public string AcDefault { get; set; }

	/// <summary>
	/// Bank code.
	/// </summary>
	public string AcBank { get; set; }

	/// <summary>
	/// Primary account number.
	/// </summary>
	public string AcBnkAcctNo1 { get; set; }

	/// <summary>
	/// Secondary account number.
	/// </summary>
	public string AcBnkAcctNo2 { get; set; }

	/// <summary>
	/// Tertiary account number.
	/// </summary>
	public string AcBnkAcctNo3 { get; set; }

	/// <summary>
	/// Account number 2-3.
	/// </summary>
	public string AcBnkAcctNo23 { get; set; }

	/// <summary>
	/// Optional note about the account.
	/// </summary>
	public string AcNote { get; set; }

	/// <summary>
	/// Account blocked status.
	/// </summary>
	public string AcBlocked { get; set; }

	/// <summary>
	/// Whether this is the default account.
	/// </summary>
	public bool IsDefault { get; set; }
}

/// <summary>
/// Payment reference template data transfer object.
/// </summary>
public class PaymentReferenceTemplateLookupItem
{
	/// <summary>
	/// Template code.
	/// </summary>
	public string AcCode { get; set; }

	/// <summary>
	/// Template name.
	/// </summary>
	public string AcName { get; set; }
}

/// <summary>
/// Optimized bank account data transfer object for subject lookup.
/// Excludes Quick ID field and JOINs with CodeList table to avoid N+1 queries.
/// </summary>
public class SubjectBankAccountLookupItem
{
	/// <summary>
	/// Unique identifier of the bank account (QID reference).
	/// </summary>
	public int AnNo { get; set; }

	/// <summary>
	/// Flag indicating if this is the default account.
	/// </summary>
	public string AcDefault { get; set; }

	/// <summary>
	/// Bank code.
	/// </summary>
	public string AcBank { get; set; }

	/// <summary>
	/// Account number (primary holder for SELTATIX compatibility).
	/// </summary>
	public string AcBnkAcctNo1 { get; set; }

	/// <summary>
	/// Account number (account holder).
	/// </summary>
	public string AcBnkAcctNo2 { get; set; }

	/// <summary>
	/// Account number (joint holder).
	/// </summary>
	public string AcBnkAcctNo3 { get; set; }

	/// <summary>
	/// Account number (joint holder) or other type (other type of account).
	/// </summary>
	public string AcBnkAcctNo23 { get; set; }

	/// <summary>
	/// Optional note about the account.
	/// </summary>
	public string AcNote { get; set; }

	/// <summary>
	/// Active status of the bank account.
	/// </summary>
	public string AcActive { get; set; }

	/// <summary>
	/// Subject code (partner reference).
	/// </summary>
	public string AcSubject { get; set; }

	/// <summary>
	/// Bank account type code (for joined lookup).
	/// </summary>
	public string AcType { get; set; }

	/// <summary>
	/// Bank account type name/translation (for joined lookup).
	/// </summary>
	public string AcTypeName { get; set; }
}

/// <summary>
/// UPN Purpose Code data transfer object.
/// </summary>
public class UPNPurposeCodeLookupItem
{
	/// <summary>
	/// Purpose code identifier.
	/// </summary>
	public string AcCode { get; set; }
	
	/// <summary>
	/// Display name of the purpose code.
	/// </summary>
	public string AcName { get; set; }
	
	/// <summary>
	/// Description of the purpose code usage.
	/// </summary>
	public string AcDescription { get; set; }
	
	/// <summary>
	/// Service category for validation.
	/// </summary>
	public string AcCategory { get; set; }
	
	/// <summary>
	/// Soft marker for default selection.
	/// </summary>
	public bool IsDefault { get; set; }
}
