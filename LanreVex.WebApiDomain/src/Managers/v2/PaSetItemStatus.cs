namespace LanreVex.WebApiDomain.Managers.v2
{
    /// <summary>
    /// The item list's status filter, as PaSetItemListRequest.Status sends it: 1 all items, 2 only
    /// active ones, any other value only inactive ones.
    /// </summary>
    public enum PaSetItemStatus
    {
        All = 1,
        Active = 2,
        Inactive = 3
    }
}
