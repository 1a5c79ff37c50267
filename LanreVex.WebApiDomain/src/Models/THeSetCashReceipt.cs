/*
 * Holds one cash-receipt setting that maps to an account, department and cost driver, with in and
 * out flags.
 */
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeSetCashReceipt
    {
        /// <summary>
        /// These property names start in lower case, unlike most models here. C# is case-sensitive,
        /// so callers must use this exact casing.
        /// </summary>
        public string acCashReceipt { get; set; }
        public string acAcct { get; set; }
        public string acDept { get; set; }
        public string acCostDrv { get; set; }
        public string acIsIN { get; set; }
        public string acIsOUT { get; set; }
        public DateTime? adTimeChg { get; set; }
        public DateTime? adTimeIns { get; set; }
        public int? anUserChg { get; set; }
        public int? anUserIns { get; set; }
        public int anQId { get; set; }
    }
}
