/*
 * Two single-field request bodies: one carries a date, the other a key string.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class DateTimeRequestModel
    {
        public DateTime Date { get; set; }
    }

    public class AcKeyRequestModel
    {
        public string AcKey { get; set; }
    }
}
