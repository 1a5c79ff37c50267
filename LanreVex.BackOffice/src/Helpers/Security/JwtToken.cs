/*
 * Issues and reads RSA-SHA256 signed JWTs that carry a user name and one caller-chosen claim, with
 * a fixed issuer and audience and a one-day lifetime. It also holds the names of several cookies.
 * The signing key is made in memory when the class is first used, so it differs on every process
 * or app-domain start. Tokens signed by an earlier instance will not verify against it.
 */
using Microsoft.IdentityModel.Tokens;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Security.Principal;

namespace LanreVex.BackOffice.Helpers.Security
{
    public static class JwtToken
    {
        public static string Audience { get; } = "Users";

        public static string Issuer { get; } = "LanreVex";

        public static RsaSecurityKey Key { get; } = new RsaSecurityKey(GenerateKey());

        public static SigningCredentials SigningCredentials { get; } = new SigningCredentials(Key, SecurityAlgorithms.RsaSha256Signature);

        public static TimeSpan ExpiresSpan { get; } = TimeSpan.FromDays(1);

        public static string CashierCookieName { get; } = ".AspNet.CashierCookie";

        public static string WholesaleDTCookieName { get; } = ".AspNet.WholesaleDTCookie";

        public static string OrderBuyerDTCookieName { get; } = ".AspNet.OrderBuyerDTCookie";

        public static string OrderSupplierDTCookieName { get; } = ".AspNet.OrderSupplierDTCookie";

        public static string ReceivedBillsDTCookieName { get; } = ".AspNet.ReceivedBillsDTCookie";

        public static string AdvPaymentReceivingDTCookieName { get; } = ".AspNet.AdvPaymentReceivingDTCookie";

        public static string AdvPaymentIssueDTCookieName { get; } = ".AspNet.AdvPaymentIssueDTCookie";


        public static string GenerateToken(string username, string value, string claim)
        {
            var handler = new JwtSecurityTokenHandler();

            // The user name becomes the identity's name claim, and claim and value form one extra
            // claim. A null value is rejected by the Claim constructor.
            ClaimsIdentity identity = new ClaimsIdentity(new GenericIdentity(username, "TokenAuth"),
                 new[] { new Claim(claim, value?.ToString()) }
            );

            // The token expires one day after the current UTC time.
            var securityToken = handler.CreateToken(new SecurityTokenDescriptor
            {
                Issuer = Issuer,
                Audience = Audience,
                SigningCredentials = JwtToken.SigningCredentials,
                Subject = identity,
                Expires = DateTime.UtcNow.Add(ExpiresSpan)
            });

            return handler.WriteToken(securityToken);
        }

        public static IEnumerable<Claim> DecodeToken(string token)
        {
            var handler = new JwtSecurityTokenHandler();
            // Only parses the token; no signature, issuer, audience or expiry check is made here.
            var claims = handler.ReadJwtToken(token).Claims;
            return claims;
        }
        
        static RSAParameters GenerateKey()
        {
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                // Exports the private parameters as well, since signing needs them.
                return rsa.ExportParameters(true);
            }
        }
    }
}
