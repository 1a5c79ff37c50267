/*
 * Describes a link between two documents, keyed by AcKey and AcLnkKey with display forms for each.
 * It also carries price and type fields, and the outcome of a fiscal step in FiscError, Success
 * and the LPFR fields.
 */
using SELTATIX.Contracts.Enums;

namespace LanreVex.BackOffice.Models
{
    public class ConnectionViewModel
    {
        public int Id { get; set; }
        public string AcKey { get; set; }
        public string AcLnkKey { get; set; }
        public string AcLnkKeyDisplay { get; set; }
        public string AcKeyDisplay { get; set; }
        public decimal Price { get; set; }
        public string Type { get; set; }
        public string OrderType { get; set; }
        public string TypeOfDoc { get; set; }
        /// <summary>
        /// TypeOfDocument is nullable, so it can be absent even while the string TypeOfDoc is set.
        /// </summary>
        public TypeOfDocument? TypeOfDocument { get; set; }
        public string FiscError { get; set; }
        public bool Success { get; set; }
        public bool LPFR { get; set; }
        public string LPFRJson { get; set; }
        public string LPFRServer { get; set; }
        public string LPFRCheckServer { get; set; }
    }
}
