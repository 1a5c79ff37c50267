using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// A fixed asset or tool offered for a work order resource, as ThfSetResursManager lists them.
    /// </summary>
    public class FixedAssetLookup
    {
        public string InventNum { get; set; }
        public string Name { get; set; }
        public int AnQid { get; set; }
    }

    /// <summary>
    /// A maintenance of a resource, as the script Manufacturing.GetResourceMaintenance returns it.
    /// </summary>
    public class ResourceMaintenanceLookup
    {
        public int Key { get; set; }
        public string Maintainer { get; set; }
        public string ReportNo { get; set; }
        public DateTime? Begin { get; set; }
        public DateTime? End { get; set; }
    }
}
