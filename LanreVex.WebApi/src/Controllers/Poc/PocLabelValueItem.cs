/*
 * Pair of string Value and Label properties with no behavior.
 */
namespace LanreVex.WebApi.Controllers.Poc
{
    public class PocLabelValueItem
    {
        public string Value { get; set; }
        public string Label { get; set; }
    }
}
