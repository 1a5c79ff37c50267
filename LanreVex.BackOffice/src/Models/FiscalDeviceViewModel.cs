/*
 * Flat data holder for one fiscal device row: ids, a template id and name, input, output and
 * backup directories, a backup flag and a COM port number, with no validation.
 */
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class FiscalDeviceViewModel
    {
        public int AnQid { get; set; }
        public string AcDeviceId { get; set; }
        public string AcDeviceName { get; set; }
        public int AnTemplateQid { get; set; }
        public string TemplateName { get; set; }
        public string AcInputDir { get; set; }
        public string AcOutputDir { get; set; }
        public bool AbBackup { get; set; }
        public string AcBackupDir { get; set; }
        public int AnComPort { get; set; }
    }
}
