/*
 * Pairs an integer id with a show flag; the bool defaults to false.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CalendarEntryTypeButton
    {
        public int Id { get; set; }
        public bool Show { get; set; }
    }
}
