/*
 * A manual criterion with a title and a name; used by vacation filter data and details.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ManualCriteria
    {
        public string Title { get; set; }
        public string Name { get; set; }
    }
}
