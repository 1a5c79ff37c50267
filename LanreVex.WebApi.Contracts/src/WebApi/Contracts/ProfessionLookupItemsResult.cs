/*
 * A lookup row pairing a profession with an education and a display name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ProfessionLookupItemsResult
    {
        public string Profession { get; set; }
        public string Education { get; set; }
        public string Name { get; set; }
    }
}
