/*
 * Holds the document key, type, status and error strings, plus an Items list of TransferStatistic.
 * The list is never initialized here, so Items is null until assigned.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.ProcedureModels
{
    public class OrderCreateDocumentProcedureResponse
    {
        public string AcKey { get; set; }
        public string DocType { get; set; }
        public string DtType { get; set; }
        public string Status { get; set; }
        public string Error { get; set; }
        public List<TransferStatistic> Items { get; set; }
    }
}
