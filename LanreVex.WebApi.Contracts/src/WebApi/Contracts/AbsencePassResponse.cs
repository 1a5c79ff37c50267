/*
 * Carries a single string, ReponseString, as the whole response payload.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AbsencePassResponse
    {
        public string ReponseString { get; set; }
    }
}
