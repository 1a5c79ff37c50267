/*
 * Names granule codes, joins them into one comma-separated list, and finds a granule from part of
 * an ident.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public static class Granules
{
    public const string TravelOrderGranule = "GR_TO";
    public const string DocumentsTasksGranule = "GR_DT";
    public const string WorkRosterGranule = "GR_WR";
    public const string B2BGranule = "GR_B2B";
    public const string DashboardGranule = "GR_BI";
    public const string ServiceFieldGranule = "GR_ST";
    public const string InventoryFixedAssetsGranule = "GR_IOS";
    public const string Inventory = "GR_IN";

    private static List<string> _granuleList = new()
    {
        "GR_TO",
        "GR_DT",
        "GR_WR",
        "GR_B2B",
        "GR_BI",
        "GR_ST",
        "GR_IOS",
        "GR_IN"
    };

    public static string AllGranules => string.Join(",", _granuleList);

    public static string GetGranuleTypeByIdent(string ident)
    {
        // Lengths 6 and 7 pass this check but extract nothing, and an empty suffix matches the
        // first entry, GR_TO.
        if (ident.Length < 6)
            return null;

        string lastPartOfGranule = "";
        // Takes the characters from index 4 up to the last three; "ABCDGR_TO123" gives "GR_TO",
        // and the first granule ending with that text is returned.
        for (int i = 4; i < ident.Length - 3; i++)
        {
            lastPartOfGranule += ident[i];
        }

        foreach (string granule in _granuleList)
        {
            if (granule.EndsWith(lastPartOfGranule))
            {
                return granule;
            }
        }

        return null;
    }
}
