/*
 * Plain model holding one settable string, LinkAcKey, which starts null and is never validated.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class AttachmentLink
    {
        public string LinkAcKey { get; set; }
    }
}
