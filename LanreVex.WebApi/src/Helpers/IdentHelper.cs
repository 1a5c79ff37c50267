using System.Linq;
using System.Reflection;
namespace LanreVex.WebApi.Helpers
{
    #nullable enable
    /// <summary>
    /// Extension class for identification search list by any property
    /// </summary>
    public static class IdentHelper
    {
        /// <summary>
        /// Check type for property.
        /// </summary>
        /// <param name="type">Type to check.</param>
        /// <param name="name">Name of property searched.</param>
        /// <returns>Bool</returns>
        public static bool HasProperty(this System.Type type, string name)
        {
            // Match is case-insensitive over public instance properties only; a null name gives
            // false.
            if (name == null)
                return false;
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Any(p => p.Name.ToLower() == name.ToLower());
        }

        /// <summary>
        /// Get propertyName.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <returns>String</returns>
        public static string? GetPropertyName(this System.Type type, string name)
        {
            if (name == null)
                return null;

            // Returns the property's declared casing, e.g. "acname" gives "AcName" if that
            // property exists.
            var foundName = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(p => p.Name.ToLower() == name.ToLower())?.Name;
            return foundName;
        }

        /// <summary>
        /// Generates the full id based on the id, prefix and field info
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idPrefix"></param>
        /// <param name="generItemNoField"></param>
        /// <param name="generItemNoFieldLength"></param>
        /// <returns></returns>
        public static string GenerateFullId(string id, string idPrefix, string generItemNoField, int generItemNoFieldLength)
        {
            // With a field and positive length, the prefix is cut or right-padded with zeros to
            // that length: "AB" at length 4 gives "AB00", then the id is appended.
            if (!string.IsNullOrEmpty(generItemNoField) && generItemNoFieldLength > 0)
            {
                // Throws if idPrefix is null in this branch.
                if(idPrefix.Length > generItemNoFieldLength)
                {
                    idPrefix = idPrefix.Substring(0, generItemNoFieldLength);
                }
                else if(idPrefix.Length < generItemNoFieldLength)
                {
                    idPrefix = idPrefix + new string('0', generItemNoFieldLength - idPrefix.Length);
                }
                return idPrefix + id;
            }
            else
            {
                // Without field settings the prefix is used unchanged.
                if(!string.IsNullOrEmpty(idPrefix))
                {
                    return idPrefix + id;
                }
                return id;
            }
        }
    }
}
