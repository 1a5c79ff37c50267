/*
 * One leg of a travel order: node, purpose, times, kilometres, counter readings, place, cost
 * codes, a list of purposes, and vehicles. Km, KMCounterBefore and KMCounterAfter each have a
 * string twin that reads and writes the same nullable int, so the string and the number are one
 * value, not two.
 */
using LanreVex.WebApi.Contracts.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderDistance
    {
        public string AcKey { get; set; }
        public int? OrdinalNumber { get; set; }
        public string Node { get; set; }
        public string Purpose { get; set; }
        public decimal? PriceKm { get; set; }
        public decimal? Mileage { get; set; }
        public DateTime? DateHourFrom { get; set; }
        public DateTime? DateHourTo { get; set; }
        public int? Km { get; set; }
        /// <summary>
        /// The getter formats Km with "N0" in the current culture, so 12345 reads as "12,345" under
        /// en-US, and a null Km reads "0", the same as zero. The setter passes the text to
        /// CastingHelper.StringToInteger and stores the result in Km, so whichever of Km or
        /// KmString is assigned last wins.
        /// </summary>
        public string KmString
        {
            get
            {
                return Km.HasValue ? Km.Value.ToString("N0") : 0.ToString("N0");
            }
            set
            {
                Km = CastingHelper.StringToInteger(value);
            }
        }

        public int? KMCounterBefore { get; set; }
        /// <summary>
        /// Same pattern as KmString, applied to KMCounterBefore.
        /// </summary>
        public string KMCounterBeforeString
        {
            get
            {
                return KMCounterBefore.HasValue ? KMCounterBefore.Value.ToString("N0") : 0.ToString("N0");
            }
            set
            {
                KMCounterBefore = CastingHelper.StringToInteger(value);
            }
        }
        public int? KMCounterAfter { get; set; }
        /// <summary>
        /// Same pattern as KmString, applied to KMCounterAfter.
        /// </summary>
        public string KMCounterAfterString
        {
            get
            {
                return KMCounterAfter.HasValue ? KMCounterAfter.Value.ToString("N0") : 0.ToString("N0");
            }
            set
            {
                KMCounterAfter = CastingHelper.StringToInteger(value);
            }
        }
        public string Post { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string ReturnNote { get; set; }
        public string acSubject { get; set; }
        public bool Deleted { get; set; }
        public bool IsDomestic { get; set; }
        public string DisplayNode { get; set; }
        public string CostDrv { get; set; }
        public string Dept { get; set; }
        public List<TravelOrderNote> TravelPurposes { get; set; }
        public bool NotInCurrency { get; set; }
        public string Currency { get; set; }
        public string SelectedPurpose { get; set; }
        /// <summary>
        /// ZeroMileage is a separate flag; Mileage is neither cleared nor set from it here.
        /// </summary>
        public bool ZeroMileage { get; set; }
        public string CarRegNo { get; set; }
        public string Viacle { get; set; }
        public string SuppCarRegNo { get; set; }
        public string SuppViacle { get; set; }
    }
}
