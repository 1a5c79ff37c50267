/*
 * Json.NET date converter fixed to the "yyyy-MM-dd HH:mm:ss" pattern: 24-hour clock, no offset.
 */
using Newtonsoft.Json.Converters;

namespace LanreVex.Contracts.DataContracts
{
    internal class CustomDateTimeConverter : IsoDateTimeConverter
    {
        public CustomDateTimeConverter()
        {
            DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        }
    }
}
