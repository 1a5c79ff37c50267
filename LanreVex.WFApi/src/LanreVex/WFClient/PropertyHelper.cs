/*
 * Builds a URL query string from an object's public properties by reflection, skipping null
 * values.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;

namespace LanreVex.WFClient
{
    public static class PropertyHelper
    {
        public static string GenerateProperties(Object data)
        {
            // Null input gives null, and an object whose properties are all null gives an empty
            // string.
            if (data == null) return null;

            PropertyInfo[] properties = data.GetType().GetProperties();
            Dictionary<string, object> queries = new Dictionary<string, object>();
            string urlQuery = string.Empty;
            foreach (PropertyInfo property in properties)
            {
                Object value = property.GetValue(data, null);
                queries.Add(property.Name, value);

                if (value != null)
                {
                    // The first pair opens with ?, and later pairs with &: Subject "a b" and
                    // ClassificationId 7 give ?Subject=a+b&ClassificationId=7.
                    if (!string.IsNullOrEmpty(urlQuery))
                    {
                        urlQuery += "&";
                    }
                    else
                        urlQuery = "?";

                    // Only DateTime? values are reformatted to yyyy-MM-dd and only strings are
                    // URL-encoded; property names and other values go in as they are.
                    if (property.PropertyType == typeof(DateTime?))
                        value = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");

                    if (property.PropertyType == typeof(String))
                    {
                        if (value != null)
                            value = HttpUtility.UrlEncode(value.ToString());
                    }

                    urlQuery += $"{property.Name}={value}";
                }
            }

            return urlQuery;
        }
    }
}
