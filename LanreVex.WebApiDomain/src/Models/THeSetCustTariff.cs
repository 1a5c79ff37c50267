/*
 * Holds one tariff record with a name, tax set, rate, excise percent and value, unit and accounts.
 * Property names mix casings, such as Accusttariff beside AcQid-style AnQid, so callers must match
 * each one exactly.
 */
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeSetCustTariff
    {
        public string Accusttariff { get; set; }
        public string Acname { get; set; }
        public string Acsetoftax { get; set; }
        /// <summary>
        /// Anrate, Anexcisepercent and Anexcisevalue are non-nullable decimals that default to 0.
        /// </summary>
        public decimal Anrate { get; set; }
        public string Acacctedchainvoincr { get; set; }
        public string Acacctedchainvooutcr { get; set; }
        public decimal Anexcisepercent { get; set; }
        public decimal Anexcisevalue { get; set; }
        public string Acpreloman { get; set; }
        public string Acum { get; set; }
        public string Acaffildept { get; set; }
        public DateTime? Adtimeins { get; set; }
        public int? Anuserins { get; set; }
        public DateTime? Adtimechg { get; set; }
        public int? Anuserchg { get; set; }
        public string Acdescr { get; set; }
        public string AcEeequipment { get; set; }
        public int AnQid { get; set; }
        public string AcDisabled { get; set; }
        /// <summary>
        /// AcSuperiorCustTariff and Acsetoftax are plain strings with no navigation here, so
        /// related rows have to be looked up by value.
        /// </summary>
        public string AcSuperiorCustTariff { get; set; }
    }
}
