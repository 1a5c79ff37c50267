/*
 * Reads an HTML template embedded in the executing assembly under this class's namespace and
 * returns its UTF-8 text; for example "Welcome" is looked up as "<namespace>.Welcome.html".
 */
using System.IO;
using System.Reflection;
using System.Text;

namespace LanreVex.BackOffice.Content.MailTemplates
{
    public sealed class MailTemplateLoader
    {
        public static string GetResourceContent(string resourceName)
        {
            var namespaceName = typeof(MailTemplateLoader).Namespace;
            using (StreamReader adStreamReader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(namespaceName + "." + resourceName + ".html"), Encoding.UTF8))
            {
                return adStreamReader.ReadToEnd();
            }
        }
    }
}
