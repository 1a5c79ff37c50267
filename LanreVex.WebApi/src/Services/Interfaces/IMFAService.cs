/*
 * One part of a partial MFA contract with three asynchronous calls: send a token, validate a
 * token, and AuthAction. Each is given the username and domain.
 */
using LanreVex.WebApi.Contracts.MFA;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces
{
    public partial interface IMFAService
    {
        Task<MFARequestTokenResult> SendAuthToken(MfaV2SendToken dto, string username, string domain);
        Task<MFAValidateTokenResult> ValidateAuthToken(MfaV2ValidateToken dto, string username, string domain);
        /// <summary>
        /// Returns the same result type as ValidateAuthToken and takes the same request, plus an
        /// Action delegate.
        /// </summary>
        Task<MFAValidateTokenResult> AuthAction(Action action, MfaV2ValidateToken req, string username, string domain);
    }
}
