/*
 * Values for a serial number entry on a move, used on update as well, carrying quantities, due
 * dates, package data and several type codes.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class MoveUpdateSerialNo
    {
        public string Ident { get; set; }
        public string SerialNo { get; set; }
        public string Receiver { get; set; }
        public string Issuer { get; set; }
        public string InvoiceType { get; set; }
        public decimal Quantity { get; set; }          // kolicina kailj se unosi u movu
        public decimal QuantityOld { get; set; }       // prethodna vrijednost
        public decimal QuantityNew { get; set; }       // nova vrijednost kod update
        public string AcKey { get; set; }
        public string DocType { get; set; }
        public int AnNo { get; set; }
        /// <summary>
        /// All three dates are nullable, while the quantity fields are non-nullable decimals that
        /// default to zero.
        /// </summary>
        public DateTime? DateDue { get; set; }
        public DateTime? DateDueNew { get; set; }
        public DateTime? Date { get; set; }
        public string SNType { get; set; }
        public string Type { get; set; }
        public string SNWOType { get; set; }
        /// <summary>
        /// PackQty is a non-nullable decimal, whereas OrderItemSerialNo and PaWoExItemSerialNo use
        /// decimal? for the same name.
        /// </summary>
        public string Package { get; set; }
        public decimal PackQty { get; set; }
    }
}
