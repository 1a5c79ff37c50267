using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THePosSetting
    {
        public string AcDocType { get; set; }
        public string AcSettingGroup { get; set; }
        public string AcSetting { get; set; }
        public string AcName { get; set; }
        /// <summary>
        /// AcValue is stored as a string. Numeric or boolean settings have to be parsed by the
        /// caller, and a missing or empty value must be handled there.
        /// </summary>
        public string AcValue { get; set; }
        public int AnQid { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
