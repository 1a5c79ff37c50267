/*
 * Holds one attachment for a record named by AcKey, with its whole file content kept in memory as
 * a byte array.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class THrTrvlAttach
    {
        public string AcKey { get; set; }
        public int AnQId { get; set; }
        public string AcAddress { get; set; }
        public string AcDoc { get; set; }
        public byte[] AcAttachmentBin { get; set; }
    }
}
