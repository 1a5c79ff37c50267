using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2
{

	public class ClassificationDtoV2
	{
		public int Id { get; set; }
		public string Type { get; set; }
		public int? ValidValue { get; set; }
		/// <summary>
		/// ValidType starts as an empty string, so an unset value serializes as "". Unset Type and
		/// TypeDesc serialize as null.
		/// </summary>
		public string ValidType { get; set; } = string.Empty;
		public string TypeDesc { get; set; }
	}

	/// <summary>
	/// Request for paged mailbox documents with advanced filtering options
	/// </summary>
	public class MailboxPagedRequest : PagedRequest
	{
		/// <summary>
		/// Optional subject ID filter
		/// </summary>
		public string SubjectId { get; set; }

		/// <summary>
		/// Optional login QID filter
		/// </summary>
		public int? LoginsQid { get; set; }

		/// <summary>
		/// Optional classification QID filter
		/// </summary>
		public int? ClassificationQid { get; set; }
	}

	/// <summary>
	/// Advance payment cancel item for settlement operations
	/// </summary>
	
	public class AdvancePaymentCancelItemDto
	{
		/// <summary>
		/// Marked is the row's selection flag. AcKeyView is the display form of AcKey, as
		/// documented on DocumentDtoV2.
		/// </summary>
		public bool Marked { get; set; }
		public string AcKey { get; set; }
		public string AcKeyView { get; set; }
		public string Subject { get; set; }
		public string Currency { get; set; }
		/// <summary>
		/// Amounts are decimal, so prices and payments add up exactly in base ten instead of
		/// picking up the binary rounding a double would.
		/// </summary>
		public decimal TotalPrice { get; set; }
		public decimal Paid { get; set; }
		public decimal Difference { get; set; }
		public decimal ForClosing { get; set; }
		/// <summary>
		/// Nullable here, unlike AdvancePaymentLink.Date, so rows may arrive without a date.
		/// </summary>
		public DateTime? Date { get; set; }
		public bool CreateNewDoc { get; set; }
	}

	/// <summary>
	/// Request to create new calendar entry type group assignment
	/// </summary>
	public class CalendarEntryTypeGroupAddRequest
	{
        /// <summary>
        /// Entry type code (from ENTRYTYPE lookup)
        /// </summary>
        public string AcEntryType { get; set; }

		/// <summary>
		/// Group code (from GROUPS lookup)  
		/// </summary>
		public string AcGroup { get; set; }
	}

	/// <summary>
	/// Response when creating new calendar entry type group assignment
	/// </summary>
	public class CalendarEntryTypeGroupAddResponse
	{
		/// <summary>
		/// QID of the newly created assignment
		/// </summary>
		public int AnQId { get; set; }

		/// <summary>
		/// Entry type code
		/// </summary>
		public string AcEntryType { get; set; }

		/// <summary>
		/// Group code
		/// </summary>
		public string AcGroup { get; set; }
	}

	/// <summary>
	/// Request to update existing calendar entry type group assignment
	/// </summary>
	public class CalendarEntryTypeGroupUpdateRequest
	{
		/// <summary>
		/// QID of the assignment to update
		/// </summary>
		public int AnQId { get; set; }

		/// <summary>
		/// New entry type code to assign to the group
		/// </summary>
		public string NewAcEntryType { get; set; }
	}

	/// <summary>
	/// Response when updating calendar entry type group assignment
	/// </summary>
	public class CalendarEntryTypeGroupUpdateResponse
	{
		/// <summary>
		/// Whether the update was successful
		/// </summary>
		public bool Success { get; set; }

		/// <summary>
		/// QID of the assignment that was updated
		/// </summary>
		public int AnQId { get; set; }

		/// <summary>
		/// Entry type code (updated)
		/// </summary>
		public string AcEntryType { get; set; }

		/// <summary>
		/// Group code
		/// </summary>
		public string AcGroup { get; set; }
	}

	/// <summary>
	/// Login credentials for v2 authentication
	/// </summary>
	public class AuthLoginCredentialsV2
	{
		/// <summary>
		/// Username for authentication
		/// </summary>
		public string Username { get; set; }

		/// <summary>
		/// Password for authentication
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Domain for authentication (default: "pantheon-entrance")
		/// </summary>
		public string Domain { get; set; }
	}

	/// <summary>
	/// Login request for v2 authentication with MFA and additional parameters
	/// </summary>
	public class AuthLoginRequestV2 : AuthLoginCredentialsV2
	{
		/// <summary>
		/// License activation token
		/// </summary>
		public string ActivateLicence { get; set; }

		/// <summary>
		/// Password change expiration warning control
		/// </summary>
		public bool IgnorePasswordExpiresSoon { get; set; }

		/// <summary>
		/// MFA validation token from previous request
		/// </summary>
		public MfaV2ValidateToken MfaValidateToken { get; set; }

		/// <summary>
		/// Host support login configuration
		/// </summary>
		public HostSupportLoginV2 HostSupport { get; set; }
	}

	/// <summary>
	/// Host support authentication parameters
	/// </summary>
	public class HostSupportLoginV2
	{
		/// <summary>
		/// Partner user for support authentication
		/// </summary>
		public string PartnerUser { get; set; }

		/// <summary>
		/// Host server URL
		/// </summary>
		public string HostServer { get; set; }

		/// <summary>
		/// Database URL
		/// </summary>
		public string Database { get; set; }

		/// <summary>
		/// Request support request ID
		/// </summary>
		public string RequestSupportRequestID { get; set; }
	}

	/// <summary>
	/// Generic login result for v2 authentication matching mobile app requirements
	/// </summary>
	public class AuthLoginResultV2
	{
		/// <summary>
		/// Success/state indicator: "LICENCE_SELECTION", "PASSWORD_VALIDATION", "BLOCKADE", "DB_UPGRADE", "MFA", "SYS_VESIONS_MISSMATCH", null for success
		/// </summary>
		public string State { get; set; }

		/// <summary>
		/// Operation success status
		/// </summary>
		public bool Success { get; set; }

		/// <summary>
		/// Error code in PascalCase: "GeneralError", "AuthenticationFailed", "InvalidCredentials", etc.
		/// </summary>
		public string Error { get; set; }

		/// <summary>
		/// Detailed error description for users
		/// </summary>
		public string ErrorDetails { get; set; }

		/// <summary>
		/// User's token
		/// </summary>
		public string Token { get; set; }

		/// <summary>
		/// Default constructor
		/// </summary>
		public AuthLoginResultV2()
		{
			// State stays null, which the State contract treats as success, and Error and Token
			// stay null. The generic AuthLoginResultV2<T>() chains here, so it also starts
			// successful, with a null Payload.
			Success = true;
		}

		/// <summary>
		/// Constructor with parameters
		/// </summary>
		/// <param name="success">Success status</param>
		/// <param name="error">Error message</param>
		/// <param name="errorDetails">Error details</param>
		public AuthLoginResultV2(bool success, string error = null, string errorDetails = null)
		{
			// Unlike the parameterless constructor, Success comes only from the argument. error
			// and errorDetails stay null when omitted, and AuthLoginResultV2<T>(bool) passes
			// through here with Payload left null.
			Success = success;
			Error = error;
			ErrorDetails = errorDetails;
		}
	}

	/// <summary>
	/// Generic login result for v2 authentication with typed payload support
	/// </summary>
	/// <typeparam name="T">Type of additional data in payload</typeparam>
	public class AuthLoginResultV2<T> : AuthLoginResultV2 where T : class
	{ 
		/// <summary>
		/// Additional payload data when authentication succeeds
		/// </summary>
		public T Payload { get; set; }

		/// <summary>
		/// Default constructor
		/// </summary>
		public AuthLoginResultV2() : base()
		{
		}

		/// <summary>
		/// Constructor for success case with payload
		/// </summary>
		/// <param name="success">Success status</param>
		public AuthLoginResultV2(bool success) : base(success)
		{
		}
	}

	/// <summary>
	/// Constants for AuthLoginResultV2.State property
	/// </summary>
	public class AuthLoginResultState
	{
		/// <summary>
		/// State values are UPPER_SNAKE_CASE while AuthLoginResultError values are PascalCase.
		/// DB_UPGRADE here and DbUpgrade there are different strings, so never compare values
		/// across the two sets.
		/// </summary>
		public const string LicenceSelection = "LICENCE_SELECTION";
		public const string PasswordValidation = "PASSWORD_VALIDATION";
		public const string Blockade = "BLOCKADE";
		public const string DbUpgrade = "DB_UPGRADE";
		/// <summary>
		/// Pairs with AuthLoginRequestV2.MfaValidateToken, which carries the recipient and the
		/// six-digit code on the next login attempt.
		/// </summary>
		public const string Mfa = "MFA";
		/// <summary>
		/// Clients match this exact text. Keep it identical to the value listed in the State
		/// summary.
		/// </summary>
		public const string SysVersionsMissmatch = "SYS_VESIONS_MISSMATCH";
	}

	/// <summary>
	/// Constants for AuthLoginResultV2.Error property (PascalCase format)
	/// </summary>
	public class AuthLoginResultError
	{
		/// <summary>
		/// Error is a plain string, so new codes can be added without changing the type. String
		/// equality is ordinal and case-sensitive, so the PascalCase spelling must match exactly.
		/// </summary>
		public const string GeneralError = "GeneralError";
		public const string AuthenticationFailed = "AuthenticationFailed";
		public const string InvalidCredentials = "InvalidCredentials";
		/// <summary>
		/// DbUpgrade and DbUpgradeRequired are distinct codes. A client checking one does not match
		/// the other.
		/// </summary>
		public const string DbUpgrade = "DbUpgrade";
		public const string HostSupportAuthFailed = "HostSupportAuthFailed";
		public const string MfaValidationFailed = "MfaValidationFailed";
		public const string DbUpgradeRequired = "DbUpgradeRequired";
	}


	/// <summary>
	/// User candidate information for v2 authentication
	/// </summary>
	public class AuthUserCandidate
	{
		/// <summary>
		/// Indicates if user credentials are valid
		/// </summary>
		public bool IsValid { get; set; }

		/// <summary>
		/// User status
		/// </summary>
		public AuthUserCandidateStatus Status { get; set; }

		/// <summary>
		/// Error message if invalid
		/// </summary>
		public string Error { get; set; }

		/// <summary>
		/// User ID (QID)
		/// </summary>
		public int AnQId { get; set; }

		/// <summary>
		/// User ID
		/// </summary>
		public int AnUserId { get; set; }

		/// <summary>
		/// User login identifier
		/// </summary>
		public string AcUserId { get; set; }

		/// <summary>
		/// Worker identifier
		/// </summary>
		public string AcWorker { get; set; }

		/// <summary>
		/// User active status
		/// </summary>
		public bool IsActive { get; set; }

		/// <summary>
		/// Database name
		/// </summary>
		public string AcLicDataBase { get; set; }

		/// <summary>
		/// Web service identifier
		/// </summary>
		public string AcWeb { get; set; }

		/// <summary>
		/// Domain name
		/// </summary>
		public string Domain { get; set; }

		/// <summary>
		/// License identifier
		/// </summary>
		public string LicenceId { get; set; }

		/// <summary>
		/// Manufacturing type
		/// </summary>
		public string ManufacturingType { get; set; }

		/// <summary>
		/// Is admin user
		/// </summary>
		public bool IsAdmin { get; set; }

		/// <summary>
		/// Is first-time user
		/// </summary>
		public bool IsFirstUser { get; set; }

		/// <summary>
		/// Language identifier
		/// </summary>
		public string LanguageId { get; set; }

		/// <summary>
		/// Fiscalization in server mode
		/// </summary>
		public bool IsInServerFiscalization { get; set; }

		/// <summary>
		/// Database localization (numeric)
		/// </summary>
		public int DatabaseLocalization { get; set; }

		/// <summary>
		/// Localization code (e.g., "hr", "en", "sr")
		/// </summary>
		public string Localization { get; set; }

		/// <summary>
		/// Demo database
		/// </summary>
		public bool IsDemo { get; set; }

		/// <summary>
		/// Employee information
		/// </summary>
		public CurrentUserEmployee Employee { get; set; }

		/// <summary>
		/// Available licences
		/// </summary>
		public List<UserLicence> Licences { get; set; }

		/// <summary>
		/// Default constructor
		/// </summary>
		public AuthUserCandidate()
		{
			// A candidate built without arguments starts valid and IsAuth. The other constructor
			// defaults status to NotAuth instead.
			IsValid = true;
			Status = AuthUserCandidateStatus.IsAuth;
		}

		/// <summary>
		/// Constructor with parameters
		/// </summary>
		/// <param name="isValid">Is credentials valid</param>
		/// <param name="status">User status</param>
		/// <param name="errorMessage">Error message</param>
		public AuthUserCandidate(bool isValid, AuthUserCandidateStatus status = AuthUserCandidateStatus.NotAuth, string errorMessage = null)
		{
			// Passing only isValid leaves Status at NotAuth even when isValid is true. Pass IsAuth
			// to mark an authenticated candidate.
			IsValid = isValid;
			Status = status;
			Error = errorMessage;
		}
	}

	public class AuthSysParams
	{
		public string AcIsocode { get; set; }
		public string AcPrimCurrency { get; set; }
		public DateTime? AdFiscalDateNew { get; set; }
	}

	/// <summary>
	/// Password validation result for v2 authentication
	/// </summary>
	public class AuthPasswordValidationResult
	{
		/// <summary>
		/// Whether password is valid
		/// </summary>
		public bool IsValid { get; set; }

		/// <summary>
		/// Whether password is expired (blocked state)
		/// </summary>
		public bool IsExpired { get; set; }

		/// <summary>
		/// Whether password expiration warning (30 days)
		/// </summary>
		public bool IsWarning { get; set; }

		/// <summary>
		/// Message to display to user
		/// </summary>
		public string Message { get; set; }

		/// <summary>
		/// Days remaining until password expires
		/// </summary>
		public int DaysRemaining { get; set; }

		/// <summary>
		/// Whether new password is too short (minimum length validation)
		/// </summary>
		public bool IsMinLengthError { get; set; }

		/// <summary>
		/// Minimum password length from system configuration
		/// </summary>
		public int MinLength { get; set; }
	}

	/// <summary>
	/// Password change request for v2 authentication
	/// </summary>
	public class AuthLoginChangePasswordRequest : AuthLoginCredentialsV2
	{
		/// <summary>
		/// New password to set
		/// </summary>
		public string NewPassword { get; set; }
	}

	/// <summary>
	/// Domains login credentials for v2 authentication - simplified without domain field
	/// </summary>
	public class AuthLoginDomainsCredentialsV2
	{
		/// <summary>
		/// Username for authentication
		/// </summary>
		public string Username { get; set; }

		/// <summary>
		/// Password for authentication
		/// </summary>
		public string Password { get; set; }
	}

	/// <summary>
	/// Change delivery method request
	/// </summary>
	public class ChangeFiscBuyerRequest
	{
		/// <summary>
		/// Document AcKey
		/// </summary>
		public string AcKey { get; set; }

		/// <summary>
		/// Subject for changing the received data
		/// </summary>
		public string Subject { get; set; }

		/// <summary>
		/// Enable changing the Payment Method field with the SUBJECT field
		/// </summary>
		public bool ChangePayMethod { get; set; }

		/// <summary>
		/// Enable changing the Third Part field with the SUBJECT field
		/// </summary>
		public bool ChangeThirdParty { get; set; }
	}

	/// <summary>
	/// Cost driver lookup response DTO
	/// </summary>
	public class CostDrvLookupResponse
	{
		/// <summary>
		/// Cost driver code
		/// </summary>
		public string CostDrv { get; set; }

		/// <summary>
		/// Cost driver name/description
		/// </summary>
		public string Name { get; set; }
	}

	/// <summary>
	/// MFA v2 send token request matching mobile API
	/// </summary>
	public class MfaV2SendTokenRequest
	{
		/// <summary>
		/// Email recipient for token delivery
		/// </summary>
		public string Recipient { get; set; }

		/// <summary>
		/// Username for authentication validation
		/// </summary>
		public string Username { get; set; }

		/// <summary>
		/// Password for authentication validation
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Domain for authentication validation
		/// </summary>
		public string Domain { get; set; }
	}

	/// <summary>
	/// MFA v2 validate token request matching mobile API
	/// </summary>
	public class MfaV2ValidateTokenRequest
	{
		/// <summary>
		/// Email recipient for token delivery
		/// </summary>
		public string Recipient { get; set; }

		/// <summary>
		/// Username for authentication validation
		/// </summary>
		public string Username { get; set; }

		/// <summary>
		/// Password for authentication validation
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Domain for authentication validation
		/// </summary>
		public string Domain { get; set; }

		/// <summary>
		/// Verification token (6 digits)
		/// </summary>
		public string Token { get; set; }
	}

	/// <summary>
	/// MFA v2 send token for auth validation
	/// </summary>
	public class MfaV2SendToken
	{
		/// <summary>
		/// Email recipient for token delivery
		/// </summary>
		public string Recipient { get; set; }
	}

	/// <summary>
	/// MFA v2 validate token for auth validation
	/// </summary>
	public class MfaV2ValidateToken
	{
		/// <summary>
		/// Email recipient for token delivery
		/// </summary>
		public string Recipient { get; set; }

		/// <summary>
		/// Verification token (6 digits)
		/// </summary>
		public string Token { get; set; }
	}


	/// <summary>
	/// Universal tree display DTO for dropdown lists and hierarchical pickers
	/// </summary>
	public class TreeDisplayDto
	{
		/// <summary>
		/// Unique numeric identifier
		/// </summary>
		public int Id { get; set; }

		/// <summary>
		/// Parent identifier for hierarchical trees (Job only)
		/// </summary>
		public int? ParentId { get; set; }

		/// <summary>
		/// Display text shown to user
		/// </summary>
		public string Description { get; set; } = string.Empty;

		/// <summary>
		/// Entity code (used for Location filtering by GTClass)
		/// </summary>
		public string Code { get; set; } = string.Empty;
	}

	/// <summary>
	/// Request DTO for updating item discount
	/// </summary>
	public class UpdateItemDiscount
	{
		/// <summary>
		/// Document key
		/// </summary>
		public string AcKey { get; set; }

		/// <summary>
		/// Author of the change
		/// </summary>
		public string Author { get; set; }

		/// <summary>
		/// Discount value
		/// </summary>
		public decimal Discount { get; set; }
	}

	/// <summary>
	/// Webapp manifest configuration DTO for v2
	/// </summary>
	public class WebappManifestConfigV2
	{
		/// <summary>
		/// Application ID
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// Application long name
		/// </summary>
		public string LongNme { get; set; }

		/// <summary>
		/// Application short name
		/// </summary>
		public string ShortName { get; set; }

		/// <summary>
		/// Theme color
		/// </summary>
		public string ThemeColor { get; set; }

		/// <summary>
		/// Background color
		/// </summary>
		public string BackgroundColor { get; set; }

		/// <summary>
		/// Application icons collection
		/// </summary>
		public List<WebappManifestIconV2> icons { get; set; }
	}

	/// <summary>
	/// Webapp manifest icon DTO for v2
	/// </summary>
	public class WebappManifestIconV2
	{
		/// <summary>
		/// Icon source URL
		/// </summary>
		public string Src { get; set; }

		/// <summary>
		/// Icon size specification
		/// </summary>
		public string Sizes { get; set; }

		/// <summary>
		/// Icon MIME type
		/// </summary>
		public string Type { get; set; }
	}

	/// <summary>
	/// Request DTO for updating work order note
	/// </summary>
	public class WorkOrderNoteUpdateV2
	{
		/// <summary>
		/// Note text to save for the work order
		/// </summary>
		public string Note { get; set; }
	}


	/// <summary>
	/// Document data transfer object compatible with SELTATIX.Contracts.PaDocument structure
	/// </summary>
	public class DocumentDtoV2
	{
		/// <summary>
		/// QID - Primary Key of the document in database
		/// </summary>
		public int Id { get; set; }
		
		/// <summary>
		/// Document identification key
		/// </summary>
		public string AcKey { get; set; }
		
		/// <summary>
		/// Short view AcKey for display purposes
		/// </summary>
		public string AcKeyView { get; set; }
		
		/// <summary>
		/// Additional note or description about the document
		/// </summary>
		public string Note { get; set; }
		
		/// <summary>
		/// Subject identifier associated with the document
		/// </summary>
		public string Subject { get; set; }
		
		/// <summary>
		/// Subject display name (concatenated subject name)
		/// </summary>
		public string SubjectName { get; set; }
		
		/// <summary>
		/// Clerk identifier (QID) - user who is responsible for the document
		/// </summary>
		public int? ClerkId { get; set; }
		
		/// <summary>
		/// Clerk full name or display representation
		/// </summary>
		public string Clerk { get; set; }
		
		/// <summary>
		/// Current status of the document
		/// </summary>
		public string Status { get; set; }
		
		/// <summary>
		/// Human-readable status name for UI display
		/// </summary>
		public string StatusName { get; set; }
		
		/// <summary>
		/// Creation or modification date of the document
		/// </summary>
		public DateTime? Date { get; set; }
		/// <summary>
		/// Due date for document processing or completion
		/// </summary>
		public DateTime? DateDue { get; set; }
		/// <summary>
		/// Classification or category identifier
		/// </summary>
		public int? ClassificationId { get; set; }
		/// <summary>
		/// Classification or category type
		/// </summary>
		public string ClassificationType { get; set; }
		/// <summary>
		/// Classification or category display name
		/// </summary>
		public string Classification { get; set; }
		/// <summary>
		/// Document type code identifier
		/// </summary>
		public string DocType { get; set; }
		/// <summary>
		/// Human-readable document type name
		/// </summary>
		public string DocTypeName { get; set; }
		/// <summary>
		/// User identifier who created or last modified the document
		/// </summary>
		public int UserId { get; set; }

		/// <summary>
		/// Collection of file attachments associated with the document
		/// </summary>
		public List<PaFile> Files { get; set; }

		/// <summary>
		/// Collection of metadata key-value pairs for the document
		/// </summary>
		public List<PaTaskMetadata> Metadata { get; set; }

		/// <summary>
		/// Title of the document package or group
		/// </summary>
		public string PackageTitle { get; set; }
		
		/// <summary>
		/// Indicates whether the document has associated tasks
		/// </summary>
		public bool HasTasks { get; set; }
		
		/// <summary>
		/// Document type in document management system format
		/// </summary>
		public string DocTypeDMS { get; set; }
		
		/// <summary>
		/// Title or subject line of the document
		/// </summary>
		public string Title { get; set; }
		
		/// <summary>
		/// Indicates whether the document has been marked as deleted
		/// </summary>
		public bool IsDeleted { get; set; }
		
		/// <summary>
		/// Permission level for the current user on this document
		/// </summary>
		public LanreVex.WebApi.Contracts.Enums.Permissions.DocumentPermission Permission { get; set; }
		
		/// <summary>
		/// Case reference associated with the document
		/// </summary>
		public string Case { get; set; }
		
		/// <summary>
		/// Document storage reference identifier
		/// </summary>
		public PaDocumentStorage DocumentStorage { get; set; }
		
		/// <summary>
		/// Department or organizational unit responsible for the document
		/// </summary>
		public string Department { get; set; }
		
		/// <summary>
		/// Cost driver code for accounting and cost center allocation
		/// </summary>
		public string CostDrv { get; set; }
		
		/// <summary>
		/// Document reference number for external tracking
		/// </summary>
		public string RefNo { get; set; }
		
		/// <summary>
		/// Storage location name where the document is physically stored
		/// </summary>
		public string StorageName { get; set; }
		
		/// <summary>
		/// Mailbox name associated with the document source
		/// </summary>
		public string MailBoxName { get; set; }
		
		/// <summary>
		/// Unique global identifier for the document
		/// </summary>
		public Guid Guid { get; set; }

		/// <summary>
		/// Converts this DTO to a PaDocument instance
		/// </summary>
		/// <returns>PaDocument instance with values from this DTO</returns>
		public PaDocument toPaDocument()
		{
			// Every property is copied by name, so a property added to this DTO or to PaDocument
			// stays unset until it is added here too. A null Date becomes DateTime.Now, the
			// server's local time at the moment of conversion, so two calls on the same DTO can
			// give different dates. DateDue and ClerkId are assigned null as they are.
			return new PaDocument
			{
				Id = this.Id,
				AcKey = this.AcKey,
				AcKeyView = this.AcKeyView,
				Note = this.Note,
				Subject = this.Subject,
				SubjectName = this.SubjectName,
				ClerkId = this.ClerkId,
				Clerk = this.Clerk,
				Status = this.Status,
				StatusName = this.StatusName,
				Date = this.Date ?? DateTime.Now,
				DateDue = this.DateDue,
				ClassificationId = this.ClassificationId,
				ClassificationType = this.ClassificationType,
				Classification = this.Classification,
				DocType = this.DocType,
				DocTypeName = this.DocTypeName,
				UserId = this.UserId,
				Files = this.Files,
				Metadata = this.Metadata,
				PackageTitle = this.PackageTitle,
				HasTasks = this.HasTasks,
				DocTypeDMS = this.DocTypeDMS,
				Title = this.Title,
				IsDeleted = this.IsDeleted,
				Permission = this.Permission,
				Case = this.Case,
				DocumentStorage = this.DocumentStorage,
				Department = this.Department,
				CostDrv = this.CostDrv,
				RefNo = this.RefNo,
				StorageName = this.StorageName,
				MailBoxName = this.MailBoxName,
				Guid = this.Guid
			};
		}
	}


	#region NightShift v2 DTOs

	/// <summary>
	/// Night shift settings v2 DTO
	/// </summary>
	public class NightShiftSettingsDto
	{
		/// <summary>
		/// Work shift code (references WorkShift record)
		/// </summary>
		public string AcNightShift { get; set; }

		/// <summary>
		/// Max night entry type (references EntryType.AcCode)
		/// </summary>
		public string AcNightShiftExcept { get; set; }

		/// <summary>
		/// Start time of night shift
		/// </summary>
		public DateTime? AdNightWorkFrom { get; set; }

		/// <summary>
		/// End time of night shift
		/// </summary>
		public DateTime? AdNightWorkTo { get; set; }

		/// <summary>
		/// Number of historical months to process
		/// </summary>
		public byte? AnCalendarRefPeriod { get; set; }

		/// <summary>
		/// Night shift calculation type
		/// </summary>
		public string AcCalendarRefPeriodStart { get; set; }

		/// <summary>
		/// Location restriction flag
		/// </summary>
		public bool? LocationRestriction { get; set; }
	}

	/// <summary>
	/// Request to update night shift settings v2 DTO
	/// </summary>
	public class NightShiftSettingsUpdateRequest
	{
		/// <summary>
		/// Work shift code (references WorkShift record)
		/// </summary>
		public string AcNightShift { get; set; }

		/// <summary>
		/// Start time of night shift
		/// </summary>
		public DateTime? AdNightWorkFrom { get; set; }

		/// <summary>
		/// End time of night shift
		/// </summary>
		public DateTime? AdNightWorkTo { get; set; }

		/// <summary>
		/// Number of historical months to process
		/// </summary>
		public byte? AnCalendarRefPeriod { get; set; }

		/// <summary>
		/// Night shift calculation type
		/// </summary>
		public string AcCalendarRefPeriodStart { get; set; }

		/// <summary>
		/// Location restriction flag
		/// </summary>
		public bool? LocationRestriction { get; set; }
	}

	/// <summary>
	/// Request to add new work shift v2 DTO
	/// </summary>
	public class NightShiftWorkShiftAddRequest
	{
		/// <summary>
		/// Work shift code (e.g., "DT", "T1", "T2")
		/// </summary>
		public string AcWorkShift { get; set; }
	}

	/// <summary>
	/// Work shift v2 DTO with full shift information
	/// </summary>
	public class NightShiftWorkShiftDto
	{
		/// <summary>
		/// Database QID for edit operations and selection
		/// </summary>
		public int AnQid { get; set; }

		/// <summary>
		/// Work shift code (e.g., "DT", "T1", "T2")
		/// </summary>
		public string AcWorkShift { get; set; }

		/// <summary>
		/// Human-readable shift name (e.g., "Dnevna smena", "Noćna smena")
		/// </summary>
		public string AcName { get; set; }

		/// <summary>
		/// Start hour (24h format: 7, 15, 23)
		/// </summary>
		public int AnBegin { get; set; }

		/// <summary>
		/// End hour (24h format: 15, 23, 7)
		/// </summary>
		public int AnEnd { get; set; }

		/// <summary>
		/// Calculation start time (e.g., "07H00", "15H00", "23H00")
		/// </summary>
		public string AcCalcBegin { get; set; }

		/// <summary>
		/// Calculation end time (e.g., "15H00", "23H00", "07H00")
		/// </summary>
		public string AcCalcEnd { get; set; }
	}

	/// <summary>
	/// Request to update work shift v2 DTO
	/// </summary>
	public class NightShiftWorkShiftUpdateRequest
	{
		/// <summary>
		/// Work shift code
		/// </summary>
		public string OldAcWorkShift { get; set; }
		/// <summary>
		/// Work shift code
		/// </summary>
		public string NewAcWorkShift { get; set; }
	}

	/// <summary>
	/// Night entry type exception item v2 DTO
	/// </summary>
	public class NightEntryTypeExceptItemDto
	{
		/// <summary>
		/// The entry type code that NightEntryTypeAddRequest adds and that
		/// NightEntryTypeUpdateRequest replaces, going from OldAcSetOf to NewAcSetOf.
		/// </summary>
		public string AcSetOf { get; set; }

		public string AcName { get; set; }

		/// <summary>
		/// Row id. The update request identifies the exception by its old code, not by this id.
		/// </summary>
		public int AnQid { get; set; }
	}

	/// <summary>
	/// Request to add night entry type exception v2 DTO
	/// </summary>
	public class NightEntryTypeAddRequest
	{
		/// <summary>
		/// Entry type code to be added as exception
		/// </summary>
		public string AcSetOf { get; set; }
	}

	/// <summary>
	/// Request to update night entry type exception v2 DTO
	/// </summary>
	public class NightEntryTypeUpdateRequest
	{
		/// <summary>
		/// Entry type code
		/// </summary>
		public string OldAcSetOf { get; set; }
		/// <summary>
		/// Entry type code
		/// </summary>
		public string NewAcSetOf { get; set; }
	}

	/// <summary>
	/// Salary entry type v2 DTO
	/// </summary>
	public class SalaryEntryTypeDto
	{
		/// <summary>
		/// Entry type code
		/// </summary>
		public string AcEt { get; set; }

		/// <summary>
		/// Processing phase
		/// </summary>
		public string AcPhase { get; set; }

		/// <summary>
		/// Entry type name for display
		/// </summary>
		public string AcName { get; set; }
	}
	#endregion

	/// <summary>
	/// DTO for transfer order grid data displayed in transfers-times screen
	/// </summary>
	public class TransferGridData
	{
		/// <summary>
		/// Each key field is paired with a text field for the grid: AcKey with AcKeyDisplay, Status
		/// with StatusDisplay, ReceiverId with ReceiverDisplay and IssuerId with IssuerDisplay.
		/// </summary>
		public string AcKey { get; set; }
		public string AcKeyDisplay { get; set; }
		public string Status { get; set; }
		public string StatusDisplay { get; set; }
		public string ReceiverId { get; set; }
		public string ReceiverDisplay { get; set; }
		public string IssuerId { get; set; }
		public string IssuerDisplay { get; set; }
		/// <summary>
		/// Value, ForPay and CurrencyValue are decimal, so money amounts stay exact in base ten.
		/// </summary>
		public decimal Value { get; set; }
		public decimal ForPay { get; set; }
		public decimal CurrencyValue { get; set; }
		/// <summary>
		/// Not nullable, so a row built without a date carries DateTime.MinValue, year one.
		/// </summary>
		public DateTime Date { get; set; }
	}

	#region Announcements v2 DTOs

	public class Announcement
	{
		/// <summary>
		/// Nullable, so an announcement need not be tied to a task. Id is a separate string key.
		/// </summary>
		public int? TaskId { get; set; }
		public string Id { get; set; }
		public string Title { get; set; }
		public string Text { get; set; }
		/// <summary>
		/// Text carried beside Date. Nothing here keeps the two in step, so set both when either
		/// changes.
		/// </summary>
		public string DateString { get; set; }
		/// <summary>
		/// Not nullable, so an unset Date is DateTime.MinValue.
		/// </summary>
		public DateTime Date { get; set; }
		/// <summary>
		/// EndDate is a string while StartDate is a nullable DateTime. Parse EndDate before
		/// comparing the two.
		/// </summary>
		public string EndDate { get; set; }
		public string Severity { get; set; }
		public string Country { get; set; }
		public string Url { get; set; }
		public bool IsRead { get; set; }
		public string Type { get; set; }
		public DateTime? StartDate { get; set; }
	}

	public class Announcements
	{
		/// <summary>
		/// No initializer, so the list is null until assigned.
		/// </summary>
		public List<Announcement> AnnouncementList { get; set; }
		/// <summary>
		/// Set on its own. Nothing keeps it equal to AnnouncementList.Count.
		/// </summary>
		public int TotalCount { get; set; }
	}

	#endregion

	/// <summary>
	/// Advance payment link result DTO for settlement operations
	/// </summary>
	public class AdvancePaymentLink
	{
		/// <summary>
		/// Marked is the row's selection flag, as on AdvancePaymentCancelItemDto.
		/// </summary>
		public bool Marked { get; set; }
		public string AcKey { get; set; }
		public string AcKeyView { get; set; }
		public string Doc1 { get; set; }
		public string Doc2 { get; set; }
		public string DocType { get; set; }
		/// <summary>
		/// Set apart from Doc1 and Doc2. Nothing here ties the flag to whether those fields hold
		/// values.
		/// </summary>
		public bool UseDoc1Doc2 { get; set; }
		public bool UseDateVatFromInvoice { get; set; }
		/// <summary>
		/// Not nullable, so an unset Date is DateTime.MinValue, unlike the nullable Date on
		/// AdvancePaymentCancelItemDto.
		/// </summary>
		public DateTime Date { get; set; }

		/// <summary>
		/// Amounts come in base and tax pairs (Paid/PaidTax, Selected/SelectedTax). All are decimal
		/// so totals stay exact in base ten.
		/// </summary>
		public decimal Paid { get; set; }
		public decimal PaidTax { get; set; }
		public decimal Selected { get; set; }
		public decimal SelectedTax { get; set; }
		/// <summary>
		/// Total and VatBase are independent fields. Nothing here derives them from the pairs
		/// above.
		/// </summary>
		public decimal Total { get; set; }

		public string Currency { get; set; }
		public decimal VatBase { get; set; }
	}
}
