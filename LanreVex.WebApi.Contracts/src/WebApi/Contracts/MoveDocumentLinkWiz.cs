/*
 * Holds three request shapes for document links: one adds integer Idents and a key to connect to,
 * one lists document strings for a header link, and one queries available connections by subject,
 * third party and move type. Only the last makes its date range required.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class MoveDocumentLinkWiz
    {
        public string AcKey { get; set; }

        public string ConnectAcKey { get; set; }

        public string Subject { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public List<int> Idents { get; set; }
    }

    public class MoveDocumentLinkHeaderWiz
    {
        public string AcKey { get; set; }

        public string Subject { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public List<string> Documents { get; set; }
    }

    public class GetAvailableMoveConnections
    {
        public string AcKey { get; set; }

        public string SubjectId { get; set; }

        public string ThirdPartyId { get; set; }

        public string MoveType { get; set; }

        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }
    }
}
