/*
 * Pairs a MunicipCode with its Name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaMunicip
    {
        public string MunicipCode { get; set; }
        public string Name { get; set; }
    }
}
