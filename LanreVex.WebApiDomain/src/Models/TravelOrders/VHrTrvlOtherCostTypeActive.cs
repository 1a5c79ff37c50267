/*
 * Holds one cost type row: a document type and numeric type, a name, account and flag strings.
 */
namespace LanreVex.WebApiDomain.Models.TravelOrders;

public class VHrTrvlOtherCostTypeActive
{
    public string AcDocType { get; set; } = null!;
    /// <summary>
    /// AnType is required, while AnTrvlType is optional.
    /// </summary>
    public int AnType { get; set; }
    public string AcName { get; set; }
    public string AcAcctDB { get; set; }

    public string AcTrvlNotForPay { get; set; }

    public string AcTrvlET { get; set; }

    public string AcIrek { get; set; }
    public int? AnTrvlType { get; set; }
}
