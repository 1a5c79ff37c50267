/*
 * Describes one country row as plain properties: codes, currency, language and citizenship
 * strings, audit stamps and optional coordinates. There is no logic, and every flag-like member is
 * a string, so callers compare text rather than booleans.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeSetCountry
    {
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
        /// Latitude and longitude are nullable decimals, so a country without coordinates yields
        /// null rather than 0,0.
        /// </summary>
        public decimal? AnLatitude { get; set; }
        public decimal? AnLongitude { get; set; }
        public string AcIsocitizenship { get; set; }
        public string AcIntrastatCode { get; set; }

        public string AcInternationalName { get; set; }
        /// <summary>
        /// A string rather than a bool; the class does not restrict which values it may hold.
        /// </summary>
        public string AcIsEu { get; set; }
    }
}
