/*
 * Link row pairing two keyed, numbered records (Ackey/Anno and Aclnkkey/Anlnkno) with generic
 * type, numeric and value columns; it declares no navigation properties, so related rows are found
 * by their key strings.
 */
#nullable disable

using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeLinkMoveItemMoveItem
    {
        public string Ackey { get; set; }
        public int Anno { get; set; }
        public string Aclnkkey { get; set; }
        public int Anlnkno { get; set; }
        public string Actype { get; set; }
        public string Actypea { get; set; }
        public string Actypeb { get; set; }
        public double Anfieldna { get; set; }
        public double Anfieldnb { get; set; }
        public int? Anuserid { get; set; }
        public DateTime? Addate { get; set; }
        public string Acvalue { get; set; }
        public int? Anuserchg { get; set; }
        public DateTime? Adtimeins { get; set; }
        public DateTime? Adtimechg { get; set; }
        public int? Anuserins { get; set; }
        /// <summary>
        /// AnQty is double here, unlike the decimal AnQty on THeLinkMoveItemOrderItem, so
        /// quantities are held as binary floating-point.
        /// </summary>
        public double AnQty { get; set; }
        public int AnQid { get; set; }
    }
}
