/*
 * Employee summary record whose FullName is computed on each read from Name and Surname.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
    public class SubordinateEmployee
    {
        public string Worker { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        /// <summary>
        /// Joins the two names with one space and then trims. Name "A" with a null Surname gives
        /// "A", both null give an empty string, and inner spaces are kept.
        /// </summary>
        public string FullName => (Name + " " + Surname).Trim();
        public string Department { get; set; }
        public string Job { get; set; }
        public bool Active { get; set; }
        public string Email { get; set; }
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
    }
}
