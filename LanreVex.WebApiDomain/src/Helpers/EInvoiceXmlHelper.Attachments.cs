/*
 * Builds the XML text for two e-Slog attachment entries, an XML file and a PDF, whose file names
 * contain the given key.
 */
namespace LanreVex.WebApiDomain.Helpers
{
    public static class EInvoiceXmlHelper
    {
        public static string GetXMLAttachments(string acKey)
        {
            // Returns two sibling attachment elements with no enclosing root element, so the text
            // has to be placed inside a larger document.
            return "<attachment>" +
                        "<filename>eSlog_380_" + acKey + ".xml</filename>" +
                        "<type>xml</type>" +
                        " <description>Priloga 1 (e-Slog)</description>" +
                    "</attachment>" +
                    "<attachment>" +
                        "<filename>eSlog_380_" + acKey + ".pdf</filename>" +
                        "<type>pdf</type>" +
                        "<description>Priloga 2 (e-Slog)</description>" +
                    "</attachment>";
        }
    }
}
