namespace LanreVex.WebApi.Contracts.Enums;

/// <summary>
/// Class VacationManualCriteriaItems.
/// </summary>
public static class VacationManualCriteriaItems
{
    /// <summary>
    /// Gets the items.
    /// </summary>
    /// <value>The items.</value>
    public static List<string> Items { get; } = new()
    {
        "HRPIanVacationKids",
        "HRPIanVacationDisab",
        "HRPIanVacationCircum",
        "HRPIanVacationAdditional",
        "HRPIanVacationF1",
        "HRPIanVacationF2",
        "HRPIanVacationF3"
    };
}
