namespace LanreVex.WebApi.Contracts.v2;

/// <summary>
/// Represents the employee information associated with a user account.
/// </summary>
public class CurrentUserEmployee
{
    /// <summary>
    /// Gets or sets the unique employee identifier used across human resources and payroll systems.
    /// </summary>
    public string? WorkerCode { get; set; }

    /// <summary>
    /// Gets or sets the legal first name of the employee.
    /// </summary>
    public string? FirstName { get; set; }

    /// <summary>
    /// Gets or sets the legal last name of the employee.
    /// </summary>
    public string? LastName { get; set; }
}
