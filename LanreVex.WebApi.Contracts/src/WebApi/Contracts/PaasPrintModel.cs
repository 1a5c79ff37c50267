/*
 * Print request by key and type, with a fiscalize flag, a checksum, a dialog response and optional
 * signature bytes.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaasPrintModel
    {
        public string AcKey { get; set; }

        public string Type { get; set; }

        public bool Fiscalize { get; set; }

        public string Checksum { get; set; }

        public string DialogResponse { get; set; }

        public byte[] Signature { get; set; }
    }
}
