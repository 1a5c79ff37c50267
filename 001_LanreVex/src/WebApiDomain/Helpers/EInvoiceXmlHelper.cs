/*
 * Builds an XML fragment of two attachment elements, one for an .xml file and one for a .pdf file,
 * with the given key placed as-is into both file names.
 */
namespace LanreVex.WebApiDomain.Helpers
{
    public static class EInvoiceXmlHelper
    {
        public static string GetXMLAttachments(string acKey)
        {
            return $"<attachment><filename>eSlog_380_{acKey}.xml</filename><type>xml</type> <description>Priloga 1 (e-Slog)</description></attachment>" +
                $"<attachment><filename>eSlog_380_{acKey}.pdf</filename><type>pdf</type><description>Priloga 2 (e-Slog)</description></attachment>";
        }
    }
}
