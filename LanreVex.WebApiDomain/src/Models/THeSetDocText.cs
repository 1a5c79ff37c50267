/*
 * Holds one statement-text record with a name, description and active flag, using lower-case-style
 * property names.
 */
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeSetDocText
    {
        public string Acstatement { get; set; }
        public DateTime? Adtimeins { get; set; }
        public int? Anuserins { get; set; }
        public DateTime? Adtimechg { get; set; }
        public int? Anuserchg { get; set; }
        public string Acname { get; set; }
        public string AcDesc { get; set; }
        public int AnQid { get; set; }
        public string AcActive { get; set; }
    }
}
