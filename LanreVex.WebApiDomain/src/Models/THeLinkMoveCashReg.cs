/*
 * Holds one link row that ties a THeMove, through Ackey and Anno, to another record named only by
 * the raw values Aclnkkey and Anlnkno. Besides the keys, it carries type codes, two double fields,
 * a value, and user and time stamps. THeMove exposes these rows through its THeLinkMoveCashReg
 * collection.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeLinkMoveCashReg
    {
        public string Ackey { get; set; }
        /// <summary>
        /// Ackey doubles as the foreign key for AckeyNavigation. Aclnkkey has no navigation, so the
        /// other side is never resolved to an object.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("Ackey")]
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
