/*
 * Lookup result whose items are dictionary-backed rows, with values stored by name in Properties.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class DocumentMetaDataLookupItem
    {
        /// <summary>
        /// Reading a missing key gives null instead of throwing. Writing adds or replaces the
        /// entry.
        /// </summary>
        public object this[string key]
        {
            get
            {
                return Properties.ContainsKey(key) ? Properties[key] : null;
            }
            set
            {
                Properties[key] = value;
            }
        }

        /// <summary>
        /// Unlike the indexer, a missing key throws KeyNotFoundException. Null or DBNull give null,
        /// and a non-string value throws InvalidCastException.
        /// </summary>
        public string GetString(string key)
        {
            return Properties[key] == null || Properties[key] is DBNull ? null : (string)Properties[key];
        }

        public Dictionary<string, object> Properties { get; set; } = new Dictionary<string, object>();
    }

    public class DocumentMetaDataLookupResult
    {
        public string Name { get; set; }
        public string ResultField { get; set; }
        public string DisplayValue { get; set; }

        public List<DocumentMetaDataLookupItem> Items { get; set; } =
            new List<DocumentMetaDataLookupItem>();
    }
}
