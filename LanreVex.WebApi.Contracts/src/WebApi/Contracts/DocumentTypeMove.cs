/*
 * Describes a document type movement for a set of items: formula, type, name, receiver and issuer.
 * Every field is a string except the integer AnQid.
 */
namespace LanreVex.WebApi.Contracts
{
    public class DocumentTypeMove
    {
        public string SetOfItem { get; set; }
        
        public string DocTypeMovement { get; set; }

        public string Formula { get; set; }

        public string DocType { get; set; }

        public string Type { get; set; }

        public string Name { get; set; }

        public string Receiver { get; set; }

        public string Issuer { get; set; }

        public int AnQid { get; set; }
    }
}
