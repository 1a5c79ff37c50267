/*
 * Pairs a document key with an attempt count, optional insert and fiscal times, and error text.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class FiscalFixDocument
    {
        public string AcKey { get; set; }

        public int Attempt { get; set; }

        public DateTime? TimeIns { get; set; }

        public DateTime? FiscalDate { get; set; }

        public string Error { get; set; }
    }
}
