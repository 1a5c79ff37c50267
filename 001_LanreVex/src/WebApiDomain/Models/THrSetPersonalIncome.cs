/*
 * Code and name row with camel-case property names, nullable audit users and times, and a non-null
 * int anQId.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THrSetPersonalIncome
    {
        public string acCode { get; set; }
        public string acName { get; set; }
        public DateTime? adTimeChg { get; set; }
        public DateTime? adTimeIns { get; set; }
        public int? anUserChg { get; set; }
        public int? anUserIns { get; set; }
        public int anQId { get; set; }
    }
}
