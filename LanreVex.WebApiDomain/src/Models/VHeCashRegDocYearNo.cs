/*
 * Gives a document's year and optional number for its AcKeyView and document type, with view type,
 * move document type, insert time and optional AnQid. Only AnDocYear is a required number.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public partial class VHeCashRegDocYearNo
    {
        public string AcKeyView { get; set; }
        public string AcDocType { get; set; }
        public string AcDocTypeView { get; set; }
        public int AnDocYear { get; set; }
        public int? AnDocNo { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public string AcMoveDocType { get; set; }
        public int? AnQid { get; set; }
    }
}
