/*
 * Outcome of deleting a location: success, not found, still in use, or error.
 */
namespace LanreVex.WebApi.Contracts;

public enum DeleteLocationResult
{
    Success,
    NotFound,
    InUse,
    Error
}
