/*
 * Price lookup request made of identifier, subject, classification and warehouse strings plus a
 * non-nullable Date, which is DateTime.MinValue when left unset.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class GetItemContractPriceRequest
    {
        public string Ident { get; set; }

        public string Type { get; set; }

        public string Subject { get; set; }

        public string SubjectType { get; set; }
        public string Classif { get; set; }

        public string Warehouse { get; set; }

        public DateTime Date { get; set; }
    }
}
