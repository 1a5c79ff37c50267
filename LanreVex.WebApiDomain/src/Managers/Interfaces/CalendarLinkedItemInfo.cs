namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    // Abstract information about which entity is linked to effective-dated calendar
    public class CalendarLinkedItemInfo
    {
        public string ItemIdent { get; set; }
        public string ItemName { get; set; }
        public int ItemQId { get; set; }
    }
}
