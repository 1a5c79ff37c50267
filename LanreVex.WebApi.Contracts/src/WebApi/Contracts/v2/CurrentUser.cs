namespace LanreVex.WebApi.Contracts.v2;

/// <summary>
/// Represents the core user account information, including permissions and employee details.
/// </summary>
public class CurrentUser
{
    /// <summary>
    /// Gets or sets the unique identifier for the user.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets the username of the user.
    /// </summary>
    public string? Username { get; set; }

    /// <summary>
    /// Gets or sets the domain the user belongs to.
    /// </summary>
    public string? Domain { get; set; }

    /// <summary>
    /// Gets or sets the preferred language of the user.
    /// </summary>
    public string? Language { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the user is the first user in the system.
    /// </summary>
    public bool IsFirstUser { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the user has administrator privileges.
    /// </summary>
    public bool IsAdmin { get; set; }

    /// <summary>
    /// Gets or sets the employee details associated with this user.
    /// </summary>
    public CurrentUserEmployee? Employee { get; set; }
}
