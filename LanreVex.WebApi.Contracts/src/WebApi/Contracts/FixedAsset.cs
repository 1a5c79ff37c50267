/*
 * A fixed-asset record with no behaviour, also returned in OrderCalendarResponse. The acquisition
 * amount and the acquisition and activation dates each appear twice, as a typed value and as a
 * text field. Nothing here derives one from the other or keeps each pair in step.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class FixedAsset
    {
        public int AnQid { get; set; }

        public string SetOf { get; set; }

        public string InventNum { get; set; }

        public string Type { get; set; }

        public string TypeSpec { get; set; }
        
        public string TypeSpecName { get; set; }
        
        public string Subtype { get; set; }

        public string CarRegNo { get; set; }

        public decimal Quantity { get; set; }

        public decimal AmountAcq { get; set; }

        public string AmountAcqTxt { get; set; }

        /// <summary>
        /// DateOfAcq is nullable, and DateOfAcqString is not computed from it.
        /// </summary>
        public DateTime? DateOfAcq { get; set; }

        public string DateOfAcqString { get; set; }

        public DateTime? DateOfActivation { get; set; }

        public string DateOfActivationString { get; set; }

        public string Name { get; set; }

        public bool Active { get; set; }
    }
}
