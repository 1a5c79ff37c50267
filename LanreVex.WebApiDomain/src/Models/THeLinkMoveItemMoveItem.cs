/*
 * Holds one link row pairing a record keyed by Ackey and Anno with one keyed by Aclnkkey and
 * Anlnkno, plus type codes, numeric fields, a quantity, and user and time stamps. It declares no
 * navigation properties, so both sides stay plain key values.
 */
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
        /// AnQty is a double here, while THeLinkMoveItemOrderItem declares AnQty as decimal.
        /// </summary>
        public double AnQty { get; set; }
        public int AnQid { get; set; }
    }
}
