/*
 * One numbered line (Zap) with a Konto code, two decimal amounts Breme and Dobro, a Veza text and
 * a required Datum.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class MoveTransItemResult
    {
        public string Temeljnica { get; set; }
        public int Zap { get; set; }
        public string Konto { get; set; }
        public decimal Breme { get; set; }
        public decimal Dobro { get; set; }
        public string Veza { get; set; }
        public DateTime Datum { get; set; }
    }
}
