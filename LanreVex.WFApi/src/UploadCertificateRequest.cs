/*
 * Holds certificate file bytes, a password, a serial number, a validity end date, an issuer and a
 * Pac string.
 */
using LanreVex.WFApi.Contracts;
using System;
using System.Net.Http;

namespace LanreVex.WFApi.Contracts
{
    public class UploadCertificateRequest
    {
        public byte[] Content { get; set; }
        public string Password { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// DateValidTo is not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime DateValidTo { get; set; }
        public string Issuer { get; set; }
        public string Pac { get; set; }
    }

}
