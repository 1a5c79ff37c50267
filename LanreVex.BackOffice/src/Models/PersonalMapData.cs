/*
 * Pairs a worker with a title.
 */
namespace LanreVex.BackOffice.Models
{
    public class PersonalMapData
    {
        public string Worker { get; set; }
        public string Title { get; set; }
    }
}
