/*
 * Wraps the check's answer as a string, IsVatValid, not as a boolean.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class VATValidCheck
    {
        public string IsVatValid { get; set; }
    }
}
