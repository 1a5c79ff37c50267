/*
 * Makes a key and label pair for lookup lists. The constructors derive Designation from
 * key.ToString(), and Text joins Designation and Name.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class LookupItemResponse
    {
        public LookupItemResponse()
        {
        }

        /// <summary>
        /// Sets Name, not Designation, from the key; a null key throws NullReferenceException at
        /// ToString.
        /// </summary>
        public LookupItemResponse(object key)
        {
            Key = key;
            Name = key.ToString();
        }

        public LookupItemResponse(object key, string name)
        {
            Key = key;
            Designation = key.ToString();
            Name = name;
        }

        /// <summary>
        /// A two-argument call binds to the two-parameter overload, because C# prefers a candidate
        /// that omits no optional argument.
        /// </summary>
        public LookupItemResponse(object key, string name, string type = null)
        {
            Key = key;
            Designation = key.ToString();
            Name = name;
            Type = type;
        }

        public object Key { get; set; }

        public string Designation { get; set; }

        public string Type { get; set; }

        public string Group { get; set; }

        public string Name { get; set; }
        /// <summary>
        /// Computed on each read. Designation "A1" and Name "Bolt" give "A1 - Bolt", and a null
        /// part joins as empty.
        /// </summary>
        public string Text { get { return Designation + " - " + Name; } }
    }
}
