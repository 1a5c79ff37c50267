/*
 * Carries one setting value read back as a string.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class FPaSettingsDataRead
    {
        public string Value { get; set; }
    }
}
