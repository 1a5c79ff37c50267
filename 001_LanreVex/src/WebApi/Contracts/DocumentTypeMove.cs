/*
 * Row describing a document type used for movements, with string attributes and an integer AnQid
 * as its only numeric field.
 */
using System;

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
