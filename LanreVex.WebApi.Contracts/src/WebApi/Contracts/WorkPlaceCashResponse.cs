/// <summary>
/// Outcome of a work place cash operation: a success flag and the errors as one string.
/// </summary>
public class WorkPlaceCashResponse
{
    public bool IsSuccessful { get; set; }
    public string Errors { get; set; }
}
