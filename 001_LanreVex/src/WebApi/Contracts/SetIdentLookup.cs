/*
 * Lookup row for an ident with its name and UM.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetIdentLookup
    {
        public string Ident { get; set; }
        public string Name { get; set; }
        public string UM { get; set; }
    }
}
