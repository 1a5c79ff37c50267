/*
 * Holds one document-text row as strings and nullable audit stamps. Its property names use
 * all-lowercase tails such as Adtimeins, unlike the other models.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeSetDocText
    {
        public string Acstatement { get; set; }
        public string Acdesc { get; set; }
        public DateTime? Adtimeins { get; set; }
        public int? Anuserins { get; set; }
        public DateTime? Adtimechg { get; set; }
        public int? Anuserchg { get; set; }
        public string Acname { get; set; }
        public string Acactive { get; set; }
    }
}
