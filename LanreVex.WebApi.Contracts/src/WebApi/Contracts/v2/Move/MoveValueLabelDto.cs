/*
 * Holds a generic value with formatted text and a label, used in lookup lists.
 */
namespace LanreVex.WebApi.Contracts.v2.Move
{
    public class MoveValueLabelDto<T>
    {
        public T Value { get; set; }
        public string FormattedValue { get; set; }
        public string Label { get; set; }
    }
}
