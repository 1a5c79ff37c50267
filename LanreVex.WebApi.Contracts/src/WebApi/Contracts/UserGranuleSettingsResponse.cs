/*
 * Holds per-user settings for a granule with Count and Total integers, plus two search result
 * shapes with identical string fields.
 */
namespace LanreVex.WebApi.Contracts
{
    public class UserGranuleSettings
    {
        public int GranuleQid { get; set; }

        public string GranuleId { get; set; }

        public string Title { get; set; }

        public string ControlType { get; set; }

        public string UserValue { get; set; }

        public int Count { get; set; }

        public int Total { get; set; }
    }


    /// <summary>
    /// Has the same three fields as GranuleValueSearchResult, but the types are distinct and need
    /// copying to convert.
    /// </summary>
    public class GranuleValueSearchResultDto
    {
        public string DocType { get; set; }
        public string DocTypeView { get; set; }
        public string Name { get; set; }
    }

    public class GranuleValueSearchResult
    {
        public string DocType { get; set; }
        public string DocTypeView { get; set; }
        public string Name { get; set; }
    }
}
