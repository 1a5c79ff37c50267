/*
 * Links two keys with a type, a value, a linked value, a base amount, two double fields, a
 * fiscalization code and two optional times.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PaLinkMoveMove
    {
        public string AcKey { get; set; }
        public string AcLinkKey { get; set; }
        public string Type { get; set; }
        public decimal Value { get; set; }
        public decimal LinkValue { get; set; }
        public decimal BaseAmount { get; set; }
        /// <summary>
        /// FieldNA and FieldNB are doubles, while the amounts above are decimals.
        /// </summary>
        public double FieldNA { get; set; }
        public double FieldNB { get; set; }
        public string FiscalizationCode { get; set; }
        public DateTime? SDCTime { get; set; }
        public DateTime? DateTimeIns { get; set; }
    }
}
