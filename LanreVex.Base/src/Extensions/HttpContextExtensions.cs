/*
 * Tells whether a request comes from a mobile device by lower-casing its user agent and testing
 * whether it contains any listed fragment, so "iPad" matches "ipad".
 */
using System;
using System.Linq;
using System.Web;

namespace LanreVex.Base.Extensions
{
    public static class HttpContextExtensions
    {
        public static string[] _mobileUserAgents = new[] {"android", "webos", "iphone", "ipad", "ipod", "blackberry", "iemobile", "opera mini"};

        public static bool IsMobile(this HttpContext context)
        {                
            string userAgent = context.Request.UserAgent.ToLower();
            return _mobileUserAgents.Any(userAgent.Contains);
        }
    }
}
