/*
 * Link row from a THeMove, reached through Ackey and numbered by Anno, to a record named by
 * Aclnkkey and Anlnkno, with generic type, numeric and value columns plus nullable Ins/Chg times
 * and users.
 */
#nullable disable

using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeLinkMoveCashReg
    {
        public string Ackey { get; set; }
        /// <summary>
        /// ForeignKey ties AckeyNavigation to Ackey; Aclnkkey has no navigation, so its target is
        /// not loaded through this class.
        /// </summary>
        [ForeignKey("Ackey")]
        public THeMove AckeyNavigation { get; set; }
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
        public int AnQid { get; set; }
    }
}
