/*
 * Holds one residence entry, numbered by AnNo. DateFrom and DateTo are nullable, so either can be
 * left unset, and ResidenceType is an enum that defaults to its zero value.
 */
using LanreVex.WebApi.Contracts.Enums;
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PersonResidence
    {
        public int AnQid { get; set; }
        public int AnNo { get; set; }
        public string Worker { get; set; }
        public bool Active { get; set; }
        public string Street { get; set; }
        public string Post { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public DateTime? DateFrom { get; set; }
        public bool TempResid { get; set; }
        public DateTime? DateTo { get; set; }
        public ResidenceType ResidenceType { get; set; }
    }
}
