/*
 * Describes one field of a classification: variable and display names, hint, setter, default
 * value, data type and visibility. AnClassificationQid is non-nullable, so each row belongs to one
 * classification. Flags such as AcMandatory and AcVisible are strings, so their accepted values
 * are set by the code that reads them.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class TMnSetClassificationMetaData
    {
        public int AnQid { get; set; }

        public int? AnSequence { get; set; }

        public string AcVarName { get; set; }

        public string AcDisplayName { get; set; }

        public string AcHint { get; set; }

        public string AcSetter { get; set; }

        public string AcMandatory { get; set; }

        public string AcDefaultValue { get; set; }

        public string AcSetterDataType { get; set; }

        public string AcVisible { get; set; }

        public int AnClassificationQid { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }

        public string AcDocumentFieldSync { get; set; }
    }
}
