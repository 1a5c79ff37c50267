namespace LanreVex.WebApiDomain.MasterManagers.Interfaces;

/// <summary>
/// Represents the contract for managing user access to the SELTATIX services and its host environment.
/// </summary>
/// <remarks>This interface provides methods to add a user to the SELTATIX host database with specified access
/// details, as well as to persist any changes made during the operation.</remarks>
public interface ITPaSeltatixHostUsersManager
{
    /// <summary>
    /// Adds a Worker to the SELTATIX host database with the specified access details.
    /// </summary>
    /// <param name="userId">The identifier of the user to add.</param>
    /// <param name="database">The name of the database to which the user will be assigned.</param>
    /// <param name="host">The host identifier associated with the user's access.</param>
    /// <param name="localization">The localization setting to apply for the user.</param>
    void Add(string userId, string database, string host, string localization);

    /// <summary>
    /// Saves all changes made in this context to the database.
    /// </summary>
    /// <returns>The number of state entries written to the database.</returns>
    int SaveChanges();
}
