/*
 * Maps a localization code to the procurement-method codes offered for it and builds a new list on
 * every call. Any code without its own case gets the five-entry default.
 */
using System.Collections.Generic;
using static SELTATIX.Contracts.Enums.Localization;
namespace LanreVex.WebApi.Controllers.v2;

public class WayOfSaleHelper
{

    public static List<string> GetMethodsOfProcurementForLocale(Code localization)
    {
        return localization switch
        {
            Code.Cro => new List<string> { "D", "K", "U", "N" },
            Code.it => new List<string> { "1", "2", "K", "U", "E", "N" },
            Code.en => new List<string> { "D", "K", "U", "E", "N", "F" },
            Code.kg => new List<string> { "D", "K", "U", "N" },
            _ => new List<string> { "D", "K", "U", "N", "F" }
        };
    }
}
