/*
 * Holds a control code, a returned control code, warnings and a Result flag; Error and Errors are
 * two separate string fields.
 */
using System.Net.Http;

namespace LanreVex.WFApi.Contracts
{
    public class FiscalizationPaasResponse
    {
        public string ControlCode { get; set; }
        public string RetControlCode { get; set; }
        public string Errors { get; set; }
        public string Error { get; set; }
        public string Warnings { get; set; }
        public bool Result { get; set; }
    }
}
