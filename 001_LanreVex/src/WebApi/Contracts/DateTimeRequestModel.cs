/*
 * Request body with one non-nullable Date, which defaults to DateTime.MinValue when not set.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class DateTimeRequestModel
    {
        public DateTime Date { get; set; }
    }
}
