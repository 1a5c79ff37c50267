/*
 * Certificate upload: the raw file bytes and their password, plus serial number, validity end
 * date, Issuer and Pac.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class CertificateRequest
    {
        public byte[] File { get; set; }
        public string Password { get; set; }
        public string SerialNumber { get; set; }
        public DateTime DateValidTo { get; set; }
        public string Issuer { get; set; }
        public string Pac { get; set; }
    }
}
