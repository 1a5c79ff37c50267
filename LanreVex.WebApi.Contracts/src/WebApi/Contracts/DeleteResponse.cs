/*
 * Reports an IsDeleted flag together with an Error message string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class DeleteResponse
    {
        public string Error { get; set; }

        public bool IsDeleted { get; set; }
    }
}
