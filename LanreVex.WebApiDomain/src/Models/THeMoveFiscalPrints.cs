/*
 * Holds one THeMoveFiscalPrints entry for a THeMove, found through AcKey, with a non-nullable time
 * and user id for each entry.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeMoveFiscalPrints
    {
        public DateTime AdTime { get; set; }
        public int AnUserId { get; set; }
        public string AcKey { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcKey")]
        public THeMove AcKeyNavigation { get; set; }
        public int AnQid { get; set; }
    }
}
