/*
 * Pairs a Guid Id with an acConfrm string.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class TravelOrderDeleteStatus
    {
        public Guid Id { get; set; }
        public string acConfrm { get; set; }
    }
}
