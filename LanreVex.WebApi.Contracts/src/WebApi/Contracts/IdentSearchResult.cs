/*
 * One row of an ident search result. Active is a bool and the remaining fields are identifying and
 * classification strings.
 */
namespace LanreVex.WebApi.Contracts
{
    public class IdentSearchResult
    {
        public int Id { get; set; }
        public string Ident { get; set; }
        public bool Active { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string UM { get; set; }
        public string Classification { get; set; }
        public string IdentType { get; set; }
        public string SecondaryClassification { get; set; }
        public string SetOfItem { get; set; }
    }
}
