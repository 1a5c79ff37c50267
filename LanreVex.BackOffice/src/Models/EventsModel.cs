/*
 * Parent case, with its view form, and the default organizer id.
 */
namespace LanreVex.BackOffice.Models
{
    public class EventsModel
    {
        public string ParentCase { get; set; }
        public string ParentCaseView { get; set; }
        public int DefaultOrganizerId { get; set; }
    }
}
