/*
 * Holds one link row between a record keyed by Ackey and Anno and one keyed by Aclnkkey and
 * Anlnkno. It carries type codes, two double fields, a value, and user and time stamps. No
 * navigation properties are declared, so neither side is reached as an object through this class.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeLinkPayFgnTransMove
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
        public int AnQid { get; set; }
    }
}
