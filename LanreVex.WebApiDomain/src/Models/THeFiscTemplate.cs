/*
 * Fiscal template row identified by AnQid, with id, name, localization, a read-only marker string,
 * an XML body in AxXml and an int timeout; THeFiscDevice references it through AnTemplateQid.
 */
#nullable disable
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeFiscTemplate
    {
        public int AnQid { get; set; }
        public string AcTemplateId { get; set; }
        public string AcTemplateName { get; set; }
        public string AcLocalization { get; set; }
        public string AcIsReadOnly { get; set; }
        public string AxXml { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnTimeout { get; set; }
    }
}
