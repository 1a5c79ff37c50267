/// <summary>
/// Outcome of a work place registration, with a success flag and a single errors string.
/// </summary>
public class WorkPlaceRegistrationResponse
{
    public bool IsSuccessful { get; set; }
    public string Errors { get; set; }

}
