/*
 * Task variable with name, value, source and data; Order and Importance are nullable ints, so
 * either may be absent.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaTaskVariable
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string WfVariable { get; set; }
        public string Group { get; set; }
        public string Source { get; set; }
        public string Data { get; set; }
        public int? Order { get; set; }
        public int? Importance { get; set; }
    }
}
