/*
 * Carries the code of a message about an identification number.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class IdentificationNumberValidMessage
    {
        public string ValidMessageCode { get; set; }
    }
}
