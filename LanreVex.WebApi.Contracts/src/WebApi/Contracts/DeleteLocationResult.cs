/*
 * Outcomes of deleting a location: done, missing, still referenced, or failed.
 */
namespace LanreVex.WebApi.Contracts
{
    public enum DeleteLocationResult
    {
        Success,
        NotFound,
        InUse,
        Error
    }
}
