namespace LanreVex.WebApi.Contracts.v2;

/// <summary>
/// Defines a dto for a value and a label for it, like:
/// Value: 1
/// Label: One
/// </summary>
/// <typeparam name="T">Type of the value in the value-label pair</typeparam>
public class ValueLabelDtoV2<T>
{
    /// <summary>
    /// Value
    /// </summary>
    public T Value { get; set; } = default!; // exclamation mark to suppress the warning
    /// <summary>
    /// The formatted string of the value, so it can be displayed differently from the value itself.
    /// </summary>
    public string FormattedValue { get; set; } = string.Empty;
    /// <summary>
    /// The label for the value.
    /// </summary>
    public string Label { get; set; } = string.Empty;
}
