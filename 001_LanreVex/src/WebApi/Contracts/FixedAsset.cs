/*
 * Carries one fixed-asset record as plain settable properties with no logic of its own.
 * Acquisition and activation dates are nullable, so an asset without them holds null rather than a
 * default date. Active is a plain bool, so it is false unless set, and Quantity and AmountAcq are
 * non-nullable decimals that read 0 when unset.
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
        public DateTime? DateOfAcq { get; set; }
        public string DateOfAcqString { get; set; } // used only for grid compare
        public DateTime? DateOfActivation { get; set; }
        public string DateOfActivationString { get; set; } // used only for grid compare
        public string Name { get; set; }
        public bool Active { get; set; }
        
    }
}
