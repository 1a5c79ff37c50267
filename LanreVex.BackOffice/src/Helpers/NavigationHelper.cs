/*
 * Picks a redirect target. The encoded redirect template is decoded and its {id} placeholder
 * filled in, and the result is used only if it is a relative URL; otherwise the referrer URL is
 * returned.
 */
using System;
using System.Linq;
using System.Web;

namespace LanreVex.BackOffice.Helpers
{
    public static class NavigationHelper
    {
        /// <summary>
        /// Example: "%2FOrders%2FEdit%2F%7Bid%7D" with id "42" yields "/Orders/Edit/42". An empty
        /// template or id returns the referrer unchanged.
        /// </summary>
        public static string GenerateNavigationUrl(this HttpServerUtilityBase server, string redirectUrl, string id, string referrerUrl)
        {
            if (string.IsNullOrEmpty(redirectUrl) || string.IsNullOrEmpty(id))
            {
                return referrerUrl;
            }

            redirectUrl = server.UrlDecode(redirectUrl);
            redirectUrl = redirectUrl.Replace("{id}", id);
            if (!IsLocalUrl(redirectUrl))
            {
                return referrerUrl;
            }

            return redirectUrl;
        }

        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return false;
            }

            // Control characters are stripped and the text trimmed first, so a tab or newline
            // cannot sit in front of a leading "//" or "\". Protocol-relative forms and anything
            // that parses as an absolute URI count as not local.
            var value = new string(url.Where(c => !char.IsControl(c)).ToArray()).Trim();
            if (value.StartsWith("//") || value.StartsWith("/\\") || value.StartsWith("\\"))
            {
                return false;
            }

            return !Uri.TryCreate(value, UriKind.Absolute, out _);
        }
    }
}
