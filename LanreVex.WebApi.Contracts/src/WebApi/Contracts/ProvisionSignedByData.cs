/*
 * Holds two strings, ProvisionSignedBy and LookupSB.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ProvisionSignedByData
    {
        public string ProvisionSignedBy { get; set; }
        public string LookupSB { get; set; }
    }
}
