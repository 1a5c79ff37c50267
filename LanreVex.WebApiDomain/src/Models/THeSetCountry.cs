/*
 * Holds one country record: currency, calling code, ISO and other codes, an IBAN mask,
 * coordinates, and an EU flag. It keeps three separate collections of THeSetSubj, one for each
 * relationship in which a subject refers to a country.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Models
{
    public class THeSetCountry
    {
        /// <summary>
        /// All three collections start empty, so subjects can be added without a null check.
        /// </summary>
        public THeSetCountry()
        {
            THeSetSubjAcCountryNavigation = new HashSet<THeSetSubj>();
            THeSetSubjAcPincodePrefixNavigation = new HashSet<THeSetSubj>();
            THeSetSubjAcVatcodePrefixNavigation = new HashSet<THeSetSubj>();
        }

        public string AcCountry { get; set; }
        public string AcCurrency { get; set; }
        public string AcCallingCode { get; set; }
        public string AcOrigin { get; set; }
        public string AcCitizenship { get; set; }
        public string AcDutyCommunity { get; set; }
        public string AcIsocode { get; set; }
        public string AcLanguage { get; set; }
        public string AcHrcode { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcVatcodePrefix { get; set; }
        public string AcIbanmask { get; set; }
        /// <summary>
        /// AnLatitude and AnLongitude are nullable decimals, so a country may have no coordinates.
        /// </summary>
        public decimal? AnLatitude { get; set; }
        public decimal? AnLongitude { get; set; }
        public string AcIsocitizenship { get; set; }
        public string AcIntrastatCode { get; set; }
        public int AnQid { get; set; }
        public string AcInternationalName { get; set; }
        public string AcIsEu { get; set; }

        /// <summary>
        /// Each collection stands for a different relationship to THeSetSubj. They are kept in
        /// separate sets, and no attribute on them names the subject property behind each one.
        /// </summary>
        public ICollection<THeSetSubj> THeSetSubjAcCountryNavigation { get; set; }
        public ICollection<THeSetSubj> THeSetSubjAcPincodePrefixNavigation { get; set; }
        public ICollection<THeSetSubj> THeSetSubjAcVatcodePrefixNavigation { get; set; }
    }
}
