// Stand-in for Microsoft.Owin, Microsoft.Owin.Security and Microsoft.Owin.Host.SystemWeb, which
// are not served here: only the members LanreVex.BackOffice calls, with the application cookie
// (claims kept in a cookie protected by the machine key) that its sign-in relies on.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Claims;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Filters;
using System.Web.Security;
using Microsoft.Owin.Security;

namespace Microsoft.Owin
{
    public interface IOwinContext
    {
        IAuthenticationManager Authentication { get; }
    }

    public class OwinContext : IOwinContext
    {
        public OwinContext(HttpContextBase httpContext)
        {
            Authentication = new CookieAuthenticationManager(httpContext);
        }

        public IAuthenticationManager Authentication { get; private set; }
    }
}

namespace Microsoft.Owin.Security
{
    public class AuthenticationProperties
    {
        public bool IsPersistent { get; set; }
        public DateTimeOffset? ExpiresUtc { get; set; }
    }

    public class AuthenticationResponseGrant
    {
        public AuthenticationResponseGrant(ClaimsPrincipal principal, AuthenticationProperties properties)
        {
            Principal = principal;
            Properties = properties;
        }

        public ClaimsPrincipal Principal { get; private set; }
        public AuthenticationProperties Properties { get; private set; }
    }

    public interface IAuthenticationManager
    {
        AuthenticationResponseGrant AuthenticationResponseGrant { get; set; }
        void SignIn(AuthenticationProperties properties, params ClaimsIdentity[] identities);
        void SignOut(params string[] authenticationTypes);
    }

    /// <summary>Keeps the signed-in identity in one cookie, protected with the machine key.</summary>
    public class CookieAuthenticationManager : IAuthenticationManager
    {
        public const string CookieName = ".AspNet.ApplicationCookie";
        private const string Purpose = "Microsoft.Owin.Security.Cookies";
        private readonly HttpContextBase _httpContext;
        private AuthenticationResponseGrant _grant;

        public CookieAuthenticationManager(HttpContextBase httpContext)
        {
            _httpContext = httpContext;
        }

        public AuthenticationResponseGrant AuthenticationResponseGrant
        {
            get { return _grant; }
            set
            {
                _grant = value;
                if (value != null)
                    SignIn(value.Properties, value.Principal.Identity as ClaimsIdentity);
            }
        }

        public void SignIn(AuthenticationProperties properties, params ClaimsIdentity[] identities)
        {
            DateTimeOffset expires = properties?.ExpiresUtc ?? DateTimeOffset.UtcNow.AddDays(14);
            byte[] data;
            using (var buffer = new MemoryStream())
            {
                using (var writer = new BinaryWriter(new DeflateStream(buffer, CompressionMode.Compress)))
                {
                    // The claims are written one by one: Mono's ClaimsIdentity.WriteTo writes what its
                    // reader cannot read back.
                    ClaimsIdentity identity = identities[0];
                    writer.Write(expires.UtcTicks);
                    writer.Write(identity.AuthenticationType ?? string.Empty);
                    writer.Write(identity.NameClaimType);
                    writer.Write(identity.RoleClaimType);
                    var claims = new List<Claim>(identity.Claims);
                    writer.Write(claims.Count);
                    foreach (Claim claim in claims)
                    {
                        writer.Write(claim.Type);
                        writer.Write(claim.Value);
                    }
                }
                data = buffer.ToArray();
            }
            var cookie = new HttpCookie(CookieName, HttpServerUtility.UrlTokenEncode(MachineKey.Protect(data, Purpose))) { HttpOnly = true };
            if (properties != null && properties.IsPersistent)
                cookie.Expires = expires.UtcDateTime;
            _httpContext.Response.Cookies.Set(cookie);
            _httpContext.User = new ClaimsPrincipal(identities[0]);
        }

        public void SignOut(params string[] authenticationTypes)
        {
            _httpContext.Response.Cookies.Set(new HttpCookie(CookieName, string.Empty) { Expires = DateTime.UtcNow.AddDays(-1) });
        }

        /// <summary>The identity the request's cookie holds, or null when it has none, a bad one or an expired one.</summary>
        public ClaimsIdentity Authenticate()
        {
            HttpCookie cookie = _httpContext.Request.Cookies[CookieName];
            if (string.IsNullOrEmpty(cookie?.Value))
                return null;
            try
            {
                byte[] data = MachineKey.Unprotect(HttpServerUtility.UrlTokenDecode(cookie.Value), Purpose);
                using (var reader = new BinaryReader(new DeflateStream(new MemoryStream(data), CompressionMode.Decompress)))
                {
                    if (new DateTimeOffset(reader.ReadInt64(), TimeSpan.Zero) < DateTimeOffset.UtcNow)
                        return null;
                    string authenticationType = reader.ReadString(), nameType = reader.ReadString(), roleType = reader.ReadString();
                    var claims = new List<Claim>();
                    for (int count = reader.ReadInt32(); count > 0; count--)
                        claims.Add(new Claim(reader.ReadString(), reader.ReadString()));
                    return new ClaimsIdentity(claims, authenticationType, nameType, roleType);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>Sets the request's user from the application cookie before authorization runs.</summary>
    public class CookieAuthenticationFilter : IAuthenticationFilter
    {
        public void OnAuthentication(AuthenticationContext filterContext)
        {
            ClaimsIdentity identity = new CookieAuthenticationManager(filterContext.HttpContext).Authenticate();
            if (identity != null)
                filterContext.Principal = new ClaimsPrincipal(identity);
        }

        public void OnAuthenticationChallenge(AuthenticationChallengeContext filterContext) { }
    }
}

namespace System.Web
{
    public static class HttpContextBaseExtensions
    {
        public static Microsoft.Owin.IOwinContext GetOwinContext(this HttpContextBase context)
        {
            return new Microsoft.Owin.OwinContext(context);
        }

        public static Microsoft.Owin.IOwinContext GetOwinContext(this HttpRequestBase request)
        {
            return new Microsoft.Owin.OwinContext(request.RequestContext.HttpContext);
        }
    }
}
