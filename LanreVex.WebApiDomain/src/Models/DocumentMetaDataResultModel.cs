/*
 * Stores named values of any type in a dictionary and reads and writes them through a string
 * indexer.
 */
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Models
{
    public class DocumentMetaDataResultModel
    {
        public Dictionary<string, object> Properties { get; set; } = new Dictionary<string, object>();
        
        /// <summary>
        /// Indexer to get items within the dictionary
        /// </summary>
        public object this[string key]
        {
            get
            {
                // A missing key reads as null instead of throwing. A stored null reads the same,
                // so the indexer cannot tell the two apart.
                if (Properties.ContainsKey(key))
                {
                    return Properties[key];
                }
                return null;
            }
            // Adds the key or overwrites its existing value.
            set { Properties[key] = value; }
        }
    }
}
