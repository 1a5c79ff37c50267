/*
 * Self-link between two THeMove rows: Ackey/Anno identify one side and Aclnkkey/Anlnkno the other,
 * with generic type, numeric, value and Ins/Chg columns.
 */
#nullable disable

using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeLinkMoveMove
    {
        public string Ackey { get; set; }
        /// <summary>
        /// Two navigations target THeMove, so each needs its own ForeignKey to say which string
        /// column backs it; this one uses Ackey.
        /// </summary>
        [ForeignKey("Ackey")]
        public THeMove AcKeyNavigation { get; set; }
        public int Anno { get; set; }
        public string Aclnkkey { get; set; }
        /// <summary>
        /// Aclnkkey backs the second THeMove navigation, the far side of the link.
        /// </summary>
        [ForeignKey("Aclnkkey")]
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
