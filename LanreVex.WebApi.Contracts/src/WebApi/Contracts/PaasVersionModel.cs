/*
 * Reports version, localization and IP as strings, plus the Enc value.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaasVersionModel
    {
        public string PaasVersion { get; set; }

        public string PaasLocalization { get; set; }

        public string PaasIP { get; set; }

        public string Enc { get; set; }
    }
}
