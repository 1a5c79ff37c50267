/*
 * Report filter whose two date bounds are non-nullable, so an unset bound holds default(DateTime)
 * rather than null.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class ArsoReportRequest
    {
        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public string Type { get; set; }

        public string SupplierId { get; set; }

        public string Ident { get; set; }
    }
}
