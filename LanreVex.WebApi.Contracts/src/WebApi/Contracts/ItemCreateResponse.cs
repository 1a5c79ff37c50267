/*
 * Result of creating an item: the id, an error text and a success flag.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ItemCreateResponse
    {
        public string Id { get; set; }
        public string Error { get; set; }
        public bool Success { get; set; }
    }
}
