/*
 * Simple id and name pair with no behavior.
 */
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class HoldUpResponse
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
