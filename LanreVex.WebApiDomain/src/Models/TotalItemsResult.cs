/*
 * Wraps one integer count, TotalItems, as an object; a new instance holds 0.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class TotalItemsResult

    {
        public int TotalItems { get; set; }
    }
}
