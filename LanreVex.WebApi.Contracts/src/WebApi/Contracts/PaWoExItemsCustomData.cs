namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Custom data (JSON) of a work order item, optionally of one of its move items.
    /// </summary>
    public class PaWoExItemsCustomData
    {
        public int AnQid { get; set; }
        public int? AnWoExItemQid { get; set; }
        public int? AnMoveItemQid { get; set; }
        public string AcDataJson { get; set; }
    }

    /// <summary>
    /// Template (JSON) of the custom data of work order items, by key.
    /// </summary>
    public class PaWoExItemsCustomDataTemplate
    {
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public string AcTemplateJson { get; set; }
    }
}
