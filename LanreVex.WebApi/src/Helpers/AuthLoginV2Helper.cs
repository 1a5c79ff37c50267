/*
 * Rewrites the JSON login body of the current request so it carries supplied credentials. It also
 * builds the WFApiData payload from a login request and a user candidate.
 */
using System.Security.Authentication;
using System.Text;
using MimeKit.Encodings;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Helpers
{
    public class AuthLoginV2Helper
    {
        public static void UpdateRequestCredentials(HttpContext httpContext, string userName, string password)
        {
            // Only a non-empty body is rewritten. Reading Length and setting Position need a
            // seekable body stream.
            if (httpContext.Request.Body.Length > 0)
            {
                var originalPosition = httpContext.Request.Body.Position;

                // The last argument keeps the request stream open when the reader is disposed.
                using (var reader = new StreamReader(httpContext.Request.Body, Encoding.UTF8, true, 1024, true))
                {
                    httpContext.Request.Body.Position = 0;
                    var body = reader.ReadToEnd();
                    var dto = JsonConvert.DeserializeObject<AuthLoginRequestV2>(body);
                    // A body that does not parse, or has no domain, aborts with
                    // AuthenticationException before any credential is replaced.
                    if (dto is null || string.IsNullOrEmpty(dto.Domain))
                        throw new AuthenticationException();
                    dto.Username = userName;
                    dto.Password = password;

                    var updatedJson = JsonConvert.SerializeObject(dto);

                    var byteArray = Encoding.UTF8.GetBytes(updatedJson);
                    // Later readers of the body get the re-serialized request with the new
                    // username and password.
                    httpContext.Request.Body = new MemoryStream(byteArray);
                }

                // The position saved from the old stream is applied to the replacement stream.
                httpContext.Request.Body.Position = originalPosition;
            }
        }

        /// <summary>
        /// The AcWeb flag decides both the encryption variant and isSeltatixWeb. PlainPassword also
        /// carries the unencrypted value.
        /// </summary>
        public static WFApiData GetWfApiData(AuthLoginRequestV2 dto, AuthUserCandidate candidate)
        {
            return new WFApiData
            {
                Domain = dto.Domain,
                Username = dto.Username,
                Password = SqlPasswordHelper.FullPasswordEncrypt(dto.Password, BooleanHelper.FlagToBoolean(candidate.AcWeb)),
                PlainPassword = dto.Password,
                isSeltatixWeb = BooleanHelper.FlagToBoolean(candidate.AcWeb)

            };
        }
    }
}
