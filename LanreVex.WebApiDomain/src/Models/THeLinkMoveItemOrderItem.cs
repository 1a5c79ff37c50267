/*
 * Holds one link row that joins a THeMove, found by Ackey, to a THeOrder, found by Aclnkkey, with
 * Anno and Anlnkno numbering each side. It also carries type codes, numeric fields, a quantity,
 * and user and time stamps.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeLinkMoveItemOrderItem
    {
        public string Ackey { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("Ackey")]
        public THeMove AckeyNavigation { get; set; }
        public int Anno { get; set; }
        public string Aclnkkey { get; set; }
        /// <summary>
        /// Here Aclnkkey is the foreign key to THeOrder, not to THeMove, although it holds the same
        /// place as in the move-to-move link.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("Aclnkkey")]
        public THeOrder AclnkkeyNavigation { get; set; }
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
        public int AnQid { get; set; }
        /// <summary>
        /// AnQty is decimal here but double in THeLinkMoveItemMoveItem. Copying a value across
        /// needs an explicit cast, because C# has no implicit double-to-decimal conversion.
        /// </summary>
        public decimal AnQty { get; set; }
    }
}
