/*
 * Holds one link row between two THeMove records, the one keyed by Ackey and the one keyed by
 * Aclnkkey, each with its own number. It also carries type codes, numeric fields, a value, and
 * user and time stamps.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeLinkMoveMove
    {
        public string Ackey { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("Ackey")]
        public THeMove AcKeyNavigation { get; set; }
        public int Anno { get; set; }
        public string Aclnkkey { get; set; }
        /// <summary>
        /// Both navigations target THeMove, and THeMove keeps two lists of this type,
        /// THeLinkMoveMove and THeLinkMoveMoveLnk. The attributes here name only the key properties
        /// and do not tie either navigation to a particular list.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("Aclnkkey")]
        public THeMove AclnkkeyNavigation { get; set; }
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
