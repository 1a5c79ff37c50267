/*
 * Lookup row with an integer key, name, performer and optional Periodical value.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetInspectLookup
    {
        public int Key { get; set; }
        public string Name { get; set; }
        public string Performer { get; set; }
        public int? Periodical { get; set; }
    }
}
