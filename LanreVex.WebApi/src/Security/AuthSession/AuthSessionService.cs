/*
 * Manages refresh-token login sessions. Login stores a session record in the session cache and
 * sets an HttpOnly cookie. Each request looks up the cookie's record and moves its last-activity
 * time forward. A session idle longer than its company's time-out is ended. Ending a session
 * starts a background StopPantheon call, removes the user's entries from four caches and deletes
 * the cookie. Request data comes through IHttpContextAccessor, so these methods need a current
 * HTTP request.
 */
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using LanreVex.WebApi.Cache.Company;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security.UserAuth;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;
using System.Security.Claims;

namespace LanreVex.WebApi.Security.AuthSession
{
    public class AuthSessionService : IAuthSessionService
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly ILogger<AuthSessionService> _logger;
        private readonly IAuthSessionCache _userAuthSessionCache;
        private readonly ICompanyManager _companyManager;
        private readonly IWFApiCompanyClient _wFApiCompanyClient;
        private readonly ISessionCache _sessionCache;
        private readonly IUserAuthCache _userAuthCache;
        private readonly IAuthCache _authCache;
        private readonly ICompanyCache _companyCache;

        /// <summary>
        /// Resolved on each access, so the service always reads the current request.
        /// </summary>
        private HttpContext HttpContext { get { return _httpContextAccessor.HttpContext; } }
        public ClaimsPrincipal User { get { return HttpContext.User; } }
        /// <summary>
        /// DeleteRefreshTokenCookie repeats this cookie name as a literal.
        /// </summary>
        private readonly string SessionCookieName = "refreshToken";
        public AuthSessionService(
            IHttpContextAccessor httpContextAccessor,
            ILogger<AuthSessionService> logger,
            IAuthSessionCache userAuthSessionCache,
            ICompanyManager companyManager,
            IWFApiCompanyClient wFApiCompanyClient,
            ISessionCache sessionCache,
            IUserAuthCache userAuthCache,
            IAuthCache authCache,
            ICompanyCache companyCache)
        {
            _httpContextAccessor = httpContextAccessor;
            _logger = logger;
            _userAuthSessionCache = userAuthSessionCache;
            _companyManager = companyManager;
            _wFApiCompanyClient = wFApiCompanyClient;
            _sessionCache = sessionCache;
            _userAuthCache = userAuthCache;
            _authCache = authCache;
            _companyCache = companyCache;
        }

        public string GenerateRefreshToken(string accessToken, int userId, string domain, string authCacheKey)
        {
            // invalidate before login session
            KillSession();

            // A new GUID for each login, so an earlier cookie's session is not reused.
            var refreshToken = Guid.NewGuid().ToString();
            var now = DateTime.UtcNow;

            CreateCookie(refreshToken);

            // Creates the domain's company entry on first login and overwrites its time-out with
            // the current auto-logoff value. IsSessionExpired reads this entry with Get, so it
            // must exist for the session's domain.
            var company = _companyCache.GetOrAdd(domain);

            // set ttl
            company.SessionTtl = _companyManager.GetAutoLogoffValue();

            _userAuthSessionCache.Remove(refreshToken);
            // CreatedAt and LastSeen start equal. Idle expiry is measured from LastSeen.
            _userAuthSessionCache.Add(refreshToken, new AuthSession()
            {
                RefreshToken = refreshToken,
                AccessToken = accessToken,
                UserId = userId,
                Domain = domain,
                AuthCacheKey = authCacheKey,
                CreatedAt = now,
                LastSeen = now
            });

            // The same token that was written to the cookie.
            return refreshToken;
        }

        /// <summary>
        /// Only a session that validates is ended. An unknown, expired or token-mismatched session
        /// returns false and is left as it is, cookie included.
        /// </summary>
        public bool Invalidate()
        {
            var (_, isValid, record) = Validate();

            if (!isValid)
                return false;
            KillSession(record.RefreshToken);

            return true;
        }

        public (string? accessToken, bool isValid, AuthSession record) Validate()
        {
            var accessToken = GetAccessToken();
            var refreshToken = GetRefreshToken();

            // With no cookie, all three parts are null or false.
            if (string.IsNullOrEmpty(refreshToken))
                return (null, false, null);

            var record = _userAuthSessionCache.Get(refreshToken);
            // Valid when the record exists and is not idle-expired, and, if a bearer token was
            // sent, holds that same access token. Without an Authorization header the cookie alone
            // is enough. This method neither updates LastSeen nor ends expired sessions.
            var isValid = record is not null && !IsSessionExpired(record) && (string.IsNullOrEmpty(accessToken) || record.AccessToken == accessToken);

            return (accessToken, isValid, record);
        }

        public string GetRefreshToken()
        {
            HttpContext.Request.Cookies.TryGetValue(SessionCookieName, out string token);
            return token;
        }

        public string GetAccessToken()
        {
            // Only a header starting with "Bearer " is accepted, matched case-sensitively. Replace
            // removes every occurrence of that text, not just the prefix.
            if (HttpContext.Request.Headers.TryGetValue("Authorization", out StringValues authHeader) &&
               authHeader.Count > 0 &&
               authHeader.ToString().StartsWith("Bearer "))
            {
                return authHeader.ToString().Replace("Bearer ", "");
            }
            return null;
        }

        public AuthSession? GetAuthSessionForRefreshToken()
        {
            var refreshToken = GetRefreshToken();

            return string.IsNullOrEmpty(refreshToken)
                ? null
                : _userAuthSessionCache.Get(refreshToken);
        }

        public bool ValidateAndTouchSession()
        {
            var token = HttpContext.Request.Cookies[SessionCookieName];

            if (!string.IsNullOrEmpty(token))
            {
                var session = _userAuthSessionCache.Get(token);
                if (session is not null)
                {
                    var now = DateTime.UtcNow;

                    // An expired session is destroyed along with its cookie and cache entries. A
                    // live one gets LastSeen set to now, which restarts its idle window.
                    if (IsSessionExpired(session))
                    {
                        KillSession();
                        return false;
                    }

                    session.LastSeen = now;
                    return true;
                }
            }

            // No cookie, or no stored record, returns false and leaves the cookie alone.
            return false;
        }
        private bool IsSessionExpired(AuthSession session)
        {
            var company = _companyCache.Get(session.Domain);
            // A missing, zero or negative time-out means the session never expires. With
            // SessionTtl 30, a session last seen 31 minutes ago is expired, but one seen exactly
            // 30 minutes ago is not.
            if (!company.SessionTtl.HasValue || company.SessionTtl.Value <= 0)
                return false;

            var now = DateTime.UtcNow;
            return now - session.LastSeen > TimeSpan.FromMinutes((double)company.SessionTtl);
        }

        private void CreateCookie(string refreshToken)
        {
            // HttpOnly keeps the token from scripts, Strict SameSite keeps it off cross-site
            // requests and Secure limits it to HTTPS. A null Expires makes it a browser-session
            // cookie.
            var refreshTokenCookieOptions = new CookieOptions
            {
                HttpOnly = true,
                SameSite = SameSiteMode.Strict,
                Secure = true,
                Path = "/",
                Expires = null
            };

            HttpContext.Response.Cookies.Append(SessionCookieName, refreshToken, refreshTokenCookieOptions);
        }

        /// <summary>
        /// With no token given, the request's cookie is used. If neither exists, nothing happens.
        /// </summary>
        public void KillSession(string? refreshToken = null)
        {
            if (string.IsNullOrEmpty(refreshToken))
            {
                refreshToken = GetRefreshToken();
            }

            DestroySession(refreshToken);
        }

        private void DestroySession(string refreshToken)
        {
            if (string.IsNullOrEmpty(refreshToken))
                return;

            // If starting the stop call or a cache removal throws, the error is logged and cookie
            // deletion is still attempted.
            try
            {
                LogoutPA();
                ClearCaches(refreshToken);
                DeleteRefreshTokenCookie();
            }
            catch (Exception ex)
            {
                LogError("DestroySession", ex.Message);
                DeleteRefreshTokenCookie();
            }
        }

        private void ClearCaches(string refreshToken)
        {
            // User and domain come from the current request's claims, not from the stored session
            // record.
            var userId = UserClaimsHelper.Id(User);
            var username = UserClaimsHelper.Username(User);
            var domain = UserClaimsHelper.Domain(User);

            _userAuthSessionCache.Remove(refreshToken);
            _sessionCache.Remove(domain, username);
            // AuthCache is keyed domain#userId, while UserAuthCache builds domain-userId through
            // its own CacheKey.
            _authCache.Remove(domain + '#' + userId.ToString());
            _userAuthCache.Remove(_userAuthCache.CacheKey(domain, userId));
        }

        private void DeleteRefreshTokenCookie()
        {
            // The path matches the one set in CreateCookie, which the browser needs in order to
            // remove the cookie.
            HttpContext.Response.Cookies.Delete("refreshToken", new CookieOptions { Path = "/" });
        }

        private void LogoutPA()
        {
            // Claims and session data are read on the request thread, so the background task does
            // not need the request.
            var wfApiData = UserClaimsHelper.WFApiData(User, _sessionCache);

            // Fire and forget
            Task.Run(async () =>
            {
                // The task is not awaited, so a failed stop call is only logged and never reaches
                // the caller.
                try
                {
                    await _wFApiCompanyClient.StopPantheon(wfApiData);
                }
                catch (Exception ex)
                {
                    LogError("LogoutPA", ex.Message, new { Domain = wfApiData?.Domain, Username = wfApiData?.Username });
                }
            });
        }

        private void LogError(string action, string message, object payload = null, string? username = null, string? domain = null)
        {
            // Username and domain default to the current user's claims. A payload, if given, is
            // stored as JSON.
            _logger.Log(new LogModelOut
            {
                UserName = string.IsNullOrEmpty(username) ? UserClaimsHelper.Username(User) : username,
                Domain = string.IsNullOrEmpty(domain) ? UserClaimsHelper.Domain(User) : domain,
                Action = "AuthSessionService." + action,
                Area = (int)AreaType.WebApi,
                Message = message,
                Status = (int)LogStatusType.Error,
                LogLevel = (int)LogLevel.Error,
                Request = payload is null ? null : JsonConvert.SerializeObject(payload)
            });
        }

    }
}
