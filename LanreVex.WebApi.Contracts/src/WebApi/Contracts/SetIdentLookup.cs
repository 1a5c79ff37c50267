/*
 * A lookup row with an ident, its name and its UM value.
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
