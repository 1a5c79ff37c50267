/*
 * Fiscal device row naming a device, its input, output and backup directories, a program to run, a
 * COM port number and a backup flag, and linking to the THeFiscTemplate it uses.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeFiscDevice
    {
        public int AnQid { get; set; }
        public string AcDeviceId { get; set; }
        public string AcDeviceName { get; set; }
        public int AnTemplateQid { get; set; }
        /// <summary>
        /// AnTemplateQid is a non-nullable int, so every device carries a template id; AbBackup
        /// below is bool? and can be true, false or unset.
        /// </summary>
        [ForeignKey("AnTemplateQid")]
        public THeFiscTemplate AnTemplateQidNavigation { get; set; }
        public string AcInputDir { get; set; }
        public string AcOutputDir { get; set; }
        public string AcRunProgram { get; set; }
        public bool? AbBackup { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcBackupDir { get; set; }
        public int AnComport { get; set; }
    }
}
