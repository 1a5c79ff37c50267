/*
 * Turns an object's public properties into a URL query string for requests to the remote Web API.
 * Each property is read by reflection and written as Name=value, with "?" before the first pair
 * and "&" before later ones. Decimals and dates are first converted to fixed invariant text. A
 * List<string> property expands into one pair per non-empty entry.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Web;
using System.Globalization;

namespace LanreVex.WebClient
{
    public static class PropertyHelper
    {
        public static string GenerateProperties(this object data)
        {
            if (data == null)
                return null;

            // Reflection does not guarantee declaration order, so the order of pairs in the query
            // may vary.
            PropertyInfo[] props = data.GetType().GetProperties();

            Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
            var queryParams = string.Empty;
            foreach (PropertyInfo p in props)
            {
                var value = p.GetValue(data, null);

                keyValuePairs.Add(p.Name, value);

                if (!string.IsNullOrEmpty(queryParams))
                    queryParams += "&";
                else
                    queryParams = "?";

                //normalizuj decimale i datume pre prosledjivanja  pantheon api
                if (p.PropertyType == typeof(decimal?) || p.PropertyType == typeof(decimal))
                {
                    // A null decimal? stays null; otherwise, for example, 12.5m becomes
                    // "12.500000", with a dot whatever the current culture.
                    if (value != null)
                        value = ((decimal)value).ToString("0.000000", CultureInfo.InvariantCulture);
                }
                if (p.PropertyType == typeof(DateTime?) || p.PropertyType == typeof(DateTime))
                {
                    // The DateTime is turned to text and parsed back under the current culture,
                    // then written in the sortable "s" pattern yyyy-MM-ddTHH:mm:ss, dropping
                    // fractions of a second and any offset.
                    if (value != null)
                        value = DateTime.Parse(value.ToString()).ToString("s");
                }

                // Only exactly List<string> is expanded. Other collection types fall to the else
                // branch and are written through their ToString.
                if (p.PropertyType == typeof(List<string>))
                {
                    // A null list gives a null sequence and skips the loop. For a property Codes
                    // holding "a", "" and "b", the loop appends "Codes=a&Codes=b&".
                    var listOfParameters = ((List<string>)value)?.Where(s => !string.IsNullOrEmpty(s));
                    if (listOfParameters != null && listOfParameters.Count() > 0)
                    {
                        foreach (var listOfValue in listOfParameters)
                        {
                            queryParams += p.Name + "=" + HttpUtility.UrlEncode(listOfValue.ToString()) + "&";
                        }
                    }
                }
                else
                {
                    // Values other than list entries are URL-encoded as well; null gives "Name=".
                    queryParams += p.Name + "=" + (value != null ? HttpUtility.UrlEncode(value.ToString()) : null);
                }
            }

            // Returns an empty string when the type has no public properties, so callers can
            // append the result directly.
            return queryParams;
        }
    }
}
