/*
 * Holds search text and a country string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SearchPosts
    {
        public string Search { get; set; }

        public string Country { get; set; }
    }
}
