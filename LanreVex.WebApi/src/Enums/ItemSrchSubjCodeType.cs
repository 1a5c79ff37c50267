/*
 * One-letter codes choosing whether and how item search uses the subject code.
 */
namespace LanreVex.WebApi.Enums
{
    public class ItemSrchSubjCodeType
    {
        public const string DontSearchByCode = "N";
        public const string SearchForSpecificSubject = "P";
        public const string SearchForAllSubjects = "K";
        public const string SearchByIdentThenByCode = "I";
    }
}
