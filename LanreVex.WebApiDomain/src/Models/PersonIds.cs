/*
 * Pairs two string identifiers, RegNo and WorkerId, in one object.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class PersonIds
    {
        public string RegNo { get; set; }
        public string WorkerId { get; set; }
    }
}
