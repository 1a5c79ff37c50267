using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.UserV2
{
    /// <summary>
    /// The outcome of a user account action: Error names the failure, Payload carries its details.
    /// </summary>
    public class UserAccountActionResult
    {
        public bool Success { get; set; }
        public string Error { get; set; }
        public object Payload { get; set; }

        public UserAccountActionResult() { }

        public UserAccountActionResult(bool success, string error = null, object payload = null)
        {
            Success = success;
            Error = error;
            Payload = payload;
        }
    }

    public class UserActivateResultV2
    {
        public bool Success { get; set; }
        public string Username { get; set; }
        public int? QId { get; set; }
        public string Error { get; set; }

        public UserActivateResultV2() { }

        public UserActivateResultV2(bool success, string username, int? qId, string error = null)
        {
            Success = success;
            Username = username;
            QId = qId;
            Error = error;
        }
    }

    /// <summary>
    /// The contacts, granules and permissions mode saved with a user account.
    /// </summary>
    public class UserAccountSave
    {
        public string PermissionsMode { get; set; }
        public List<UserGranuleValues> Granules { get; set; }
        public string Email { get; set; }
        public string MfaEmail { get; set; }
        public string MfaPhone { get; set; }
        public string MfaViber { get; set; }
    }

    public class UserAccountCreate : UserAccountSave
    {
        public int? ContactQId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool CanConnectToExistingSqlLogin { get; set; }
        public bool IsActive { get; set; }
        public string DisplayName { get; set; }
        public string SubjectId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string TaxId { get; set; }
        public string Licences { get; set; }
    }

    public class UserAccountUpdate : UserAccountSave
    {
        public int QId { get; set; }
        public bool IsActive { get; set; }
        public string DisplayName { get; set; }
        public string SubjectId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string TaxId { get; set; }
        public string Licences { get; set; }
    }

    public class UserAccountPasswordUpdate
    {
        public int QId { get; set; }
        public string Password { get; set; }
    }

    public class UserAccountChangePasswordRequest
    {
        public string Username { get; set; }
        public string NewPassword { get; set; }
    }

    public class UserAccountAuthorizations
    {
        public string Name { get; set; }
        public string Permission { get; set; }
        public string ParentPermission { get; set; }
        public bool IsActive { get; set; }
    }

    public class UserAccountAuthorizationsUpdate
    {
        public int UserQId { get; set; }
        public string Permission { get; set; }
        public string ParentPermission { get; set; }
        public bool IsActive { get; set; }
    }

    public class UserAccountPasswordVerificationResult
    {
        public bool Valid { get; set; }
        public int MinLength { get; set; }
        public bool MinLengthCriteria { get; set; }
        public bool UpperLowerCaseCriteria { get; set; }
        public bool SpecialCharsCriteria { get; set; }
    }

    public class UserAccountPasswordParams
    {
        public int Entropy { get; set; }
        public int MinLength { get; set; }
        public int ValidityDays { get; set; }
        public int ValidityDaysCheck { get; set; }
    }

    public class UserAccountLoginAvailabilityVerification
    {
        public bool Valid { get; set; }
        public bool CreateSqlLogin { get; set; }
        public string Error { get; set; }
    }

    public class UserAccountValidateVatNumber
    {
        public string TaxId { get; set; }
    }

    public class UserAccountValidateUsername
    {
        public string Username { get; set; }
    }

    public class UserAccountValidatePassword
    {
        public string Password { get; set; }
    }

    public class UserInfo
    {
        public int QId { get; set; }
        public int UserId { get; set; }
        public string Username { get; set; }
        public string Subject { get; set; }
        public int? PreviousUserQId { get; set; }
        public int? NextUserQId { get; set; }
    }

    public class UserBasicData
    {
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Subject { get; set; }
        public string SubjectId { get; set; }
        public int? ContactPersonQId { get; set; }
        public string ContactPerson { get; set; }
        public string DisplayName { get; set; }
        public string TaxId { get; set; }
        public bool IsActive { get; set; }
        public string Email { get; set; }
        public string MfaEmail { get; set; }
        public string MfaPhone { get; set; }
        public string MfaViber { get; set; }
    }

    public class UserSettings
    {
        public int? QId { get; set; }
        public int UserId { get; set; }
        public int? AnNo { get; set; }
        public UserBasicData BasicData { get; set; }
        public string Licences { get; set; }
        public List<UserGranuleSettings> Granules { get; set; }
    }

    public class UserListFilter
    {
        public string Search { get; set; }
        public List<string> Granules { get; set; }
        public List<string> Statuses { get; set; }
        public int Start { get; set; }
        public int Length { get; set; }
        public string SortColumn { get; set; }
        public string SortOrder { get; set; }
    }

    public class UserListItem
    {
        public int QId { get; set; }
        public int UserId { get; set; }
        public string Username { get; set; }
        public string Subject { get; set; }
        public string Department { get; set; }
        public bool IsActive { get; set; }
        public List<string> Licences { get; set; }
        public IEnumerable<string> Granules { get; set; }
        public string Contact { get; set; }
    }
}
