/*
 * Describes a Uin string: whether it is valid, a female flag, two country codes and an optional
 * birthday.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PersonUinInfoResponse
    {
        public string Uin { get; set; }
        public bool IsValidUin { get; set; }
        public bool IsFemale { get; set; }
        public string CountryIso { get; set; }
        public string CountryId { get; set; }
        public DateTime? Birthday { get; set; }
    }
}
