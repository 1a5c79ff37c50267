/*
 * One earning line with a name, hours and a value, plus Type and Phase as strings.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaEarning
    {
        public string Name { get; set; }
        public decimal Hours { get; set; } 
        public decimal Value { get; set; }
        public string Type { get; set; }
        public string Phase { get; set; }
    }
}
