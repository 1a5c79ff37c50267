/*
 * Certificate summary: its expiry time and serial number.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class CertificateData
    {
        public DateTime Expiry { get; set; }
        public string SerialNumber { get; set; }
    }
}
