/*
 * Builds the request objects for the multi-factor authentication API: one asks for a code to be
 * sent, the other checks a code the user typed. Both carry an encrypted string built the same way
 * from EncDataResult fields, the username and the domain's database settings. For a given sendTo,
 * both take their contact from the same UserContacts field. The two Verify methods are plain
 * checks on contacts and users.
 */
using SELTATIX.MFA.Contracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.MasterModels;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System;

namespace LanreVex.WebApi.Helpers
{
    public class MfaHelper
    {
        /// <summary>
        /// ValidHours trace: a null AnMFAValidHours becomes -1, which is not above -1, so
        /// defaultValidHours is used (1 unless another value is passed). A value of 0 or more is
        /// taken as is, so 3 gives 3. A null token length becomes 0.
        /// </summary>
        public static MFAApiCodeRequest GenerateCodeRequest(string sendTo, string username, UserContacts contacts, EncDataResult encData, TRaMasterComSite domainData, int defaultValidHours = 1)
        {
            var defaultTimeout = -1;
            var request = new MFAApiCodeRequest
            {
                Enc = CodeRequestEncString(username, encData, domainData),
                TokenLength = encData.anMFATokenLen ?? 0,
                ValidHours = (encData.AnMFAValidHours ?? defaultTimeout) > defaultTimeout ? encData.AnMFAValidHours.Value : defaultValidHours
            };

            // sendTo selects both the channel name and the contact field; the email channel reads
            // MfaEmail, not Email.
            switch (sendTo)
            {
                case "MfaEmail":
                    request.Destination = "email";
                    request.Email = contacts.MfaEmail;
                    break;
                case "MfaPhone":
                    request.Destination = "sms";
                    request.PhoneNumber = contacts.Phone;
                    break;
                case "MfaViberPhone":
                    request.Destination = "viber";
                    request.PhoneNumber = contacts.MfaViberPhone;
                    break;
                // Any other sendTo throws, so no request is returned without a destination.
                default:
                    throw new Exception("Can not send MFA code request, invalid recipient type.");
            }

            return request;
        }

        /// <summary>
        /// Takes the contact from the same field that GenerateCodeRequest uses for this sendTo, but
        /// stores it in PhoneNumber for every channel, email included.
        /// </summary>
        public static MFAApiVerifyCodeRequest GenerateCodeVerifyRequest(string token, string sendTo, string username, UserContacts contacts, EncDataResult encData, TRaMasterComSite domainData)
        {
            var request = new MFAApiVerifyCodeRequest()
            {
               Enc = CodeVerifyRequestEncString(username, encData, domainData),
               Code = token
            };
            switch (sendTo)
            {
                case "MfaEmail":
                    request.PhoneNumber = contacts.MfaEmail;
                    break;
                case "MfaPhone":
                    request.PhoneNumber = contacts.Phone;
                    break;
                case "MfaViberPhone":
                    request.PhoneNumber = contacts.MfaViberPhone;
                    break;
                default:
                    throw new Exception("Can not send MFA code request, invalid recipient type.");
            }

            return request;
        }

        /// <summary>
        /// Builds the plain string and then encrypts it. A worker contact with any non-ASCII
        /// character is replaced by an empty string, and an empty domain user name falls back to
        /// the login username.
        /// </summary>
        public static string CodeRequestEncString(string username, EncDataResult encData, TRaMasterComSite domainData)
        {
            var password = SqlPasswordHelper.GenerateEncString(
                                    encData.AcSerialNo,
                                    encData.AnBuildNo,
                                    encData.AnOldBuildNo,
                                    username,
                                    encData.AcCode,
                                    AsciiHelper.HasNonASCIIChars(encData.AcWorkerContact) ? string.Empty : encData.AcWorkerContact,
                                    domainData.DatabaseName,
                                    string.IsNullOrEmpty(domainData.UserName) ? username : domainData.UserName,
                                    "SELTATIX");
            return SqlPasswordHelper.EncryptEncString(password);
        }

        /// <summary>
        /// Uses exactly the same inputs and steps as CodeRequestEncString.
        /// </summary>
        public static string CodeVerifyRequestEncString(string username, EncDataResult encData, TRaMasterComSite domainData)
        {
            var password = SqlPasswordHelper.GenerateEncString(
                                   encData.AcSerialNo,
                                   encData.AnBuildNo,
                                   encData.AnOldBuildNo,
                                   username,
                                   encData.AcCode,
                                   AsciiHelper.HasNonASCIIChars(encData.AcWorkerContact) ? string.Empty : encData.AcWorkerContact,
                                   domainData.DatabaseName,
                                   string.IsNullOrEmpty(domainData.UserName) ? username : domainData.UserName,
                                   "SELTATIX");
            return SqlPasswordHelper.EncryptEncString(password);
        }

        /// <summary>
        /// True when Email, Phone or MfaViberPhone is filled; MfaEmail is not checked. Contacts
        /// must not be null.
        /// </summary>
        public static bool VerifyContactsIsSet(UserContacts contacts)
        {
            return !String.IsNullOrEmpty(contacts.Email) || !String.IsNullOrEmpty(contacts.Phone) || !String.IsNullOrEmpty(contacts.MfaViberPhone);
        }

        /// <summary>
        /// A null user counts as inactive, so callers need no separate null check.
        /// </summary>
        public static bool VerifyUserExistsIsActive(MfaUser user)
        {
            return user != null && user.Active;
        }
    }
}
