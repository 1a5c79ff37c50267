/*
 * Details of one licence: serial number, quantity, type, dates, enabled and blocked flags, and
 * registration data.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class LicenceInfo
    {
        public int LicenceId { get; set; }
        public string SerialNumber { get; set; }
        public int Quantity { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Neither date is nullable, so an unset one reads as DateTime.MinValue.
        /// </summary>
        public DateTime Date { get; set; }
        public DateTime ExpirationDate { get; set; }
        /// <summary>
        /// IsEnabled and IsBlocked are separate flags, so both can be true at once.
        /// </summary>
        public bool IsEnabled { get; set; }
        public bool IsBlocked { get; set; }
        public string RegisteredUser { get; set; }
        public string Country { get; set; }
        public string DomainName { get; set; }
        public string Identifier { get; set; }
    }
}
