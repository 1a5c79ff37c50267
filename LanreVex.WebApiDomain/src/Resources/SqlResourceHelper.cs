/*
 * Reads an embedded script into a string, found as this class's namespace, a dot, the given name
 * and ".sql".
 */
using System.IO;
using System.Reflection;

namespace LanreVex.WebApiDomain.Resources
{
    public sealed class SqlResourceHelper
    {
        public static string GetResourceContent(string resourceName)
        {
            string nameSpace = typeof(SqlResourceHelper).Namespace;

            // An unknown name gives a null stream, so the StreamReader constructor throws
            // ArgumentNullException.
            using (StreamReader readerFormatQuery = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(nameSpace + "." + resourceName + ".sql"), System.Text.Encoding.UTF8))
            {
                return readerFormatQuery.ReadToEnd();
            }
        }
    }
}
