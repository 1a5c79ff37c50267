/*
 * Holds two control codes, fiscal errors and warnings, and a general error message, all of them
 * strings.
 */
namespace LanreVex.WFApi.Contracts
{
    public class FiscalizationResponse
    {
        public string FiscControlCode { get; set; }
        public string FiscRetControlCode { get; set; }
        public string FiscErrors { get; set; }
        public string FiscWarnings { get; set; }
        public string ErrorMessage { get; set; }
    }
}
