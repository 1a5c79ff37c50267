/*
 * Fiscal device settings: id, device id and name, the linked template's AnTemplateQid and
 * TemplateName, input and output directories, a backup flag with its directory, and a COM port
 * number.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaFiscDevice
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
