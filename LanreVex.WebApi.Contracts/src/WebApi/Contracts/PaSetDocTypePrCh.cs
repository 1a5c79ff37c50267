/*
 * Pairs a warehouse and a document type with two marker strings, AcMarked and AcMarkedRt, and
 * nullable insert and change stamps.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaSetDocTypePrCh
    {
        public string AcWarehouse { get; set; }
        public string AcDocType { get; set; }
        public string AcMarked { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public int AnQid { get; set; }
        public string AcMarkedRt { get; set; }
    }
}
