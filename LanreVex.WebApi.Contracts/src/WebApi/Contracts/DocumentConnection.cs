/*
 * Describes one document link: integer id, key and link key each with a display form, subject,
 * name and type; the nullable TypeOfDocument can be absent.
 */
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.WebApi.Contracts
{
    public class DocumentConnection
    {
        public int DocumentQid { get; set; }

        public string AcKey { get; set; }

        public string AcKeyView { get; set; }

        public string LnkKey { get; set; }

        public string LnkKeyView { get; set; }

        public string Subject { get; set; }

        public string Name { get; set; }

        public string DocType { get; set; }

        public TypeOfDocumentEnum? TypeOfDocument { get; set; }
    }
}
