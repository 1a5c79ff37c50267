/*
 * Pairs a value with its formatted text and label; Value starts at its default.
 */
namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    public class ValueLabelDto<T>
    {
        public T Value { get; set; } = default!;
        public string FormattedValue { get; set; } = string.Empty;
        public string Label { get; set; } = string.Empty;
    }
}
