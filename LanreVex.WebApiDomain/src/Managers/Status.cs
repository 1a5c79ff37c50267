namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Open or closed state that v2 lists send as its number; FiscalWorkPlaceManager maps Open to "F" and Closed to "Z".
    /// </summary>
    public enum Status
    {
        Open, Closed
    }
}
