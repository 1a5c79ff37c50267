/*
 * Result shapes for multi-factor authentication calls, each with IsSuccess and Message. Validation
 * reports IsSuccess and IsValid separately, so a call can succeed while the token is invalid, and
 * callers must check both. MFACheckResult repeats the contact fields of MFAUserData and adds
 * IsRequired.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.MFA
{
    public class MFAUserData
    {
        public string Phone { get; set; }
        public string Email { get; set; }
        public string ViberPhone { get; set; }
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
    }

    public class MFAValidateTokenResult
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public bool IsValid { get; set; }
    }

    public class MFARequestTokenResult
    {
        public bool IsSuccess { get; set; }
        public string ErrorCode { get; set; }
        public string Message { get; set; }
    }

    public class MFACheckResult
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public bool IsRequired { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string ViberPhone { get; set; }
    }
}
