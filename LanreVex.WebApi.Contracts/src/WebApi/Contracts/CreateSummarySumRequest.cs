/*
 * Request that carries header values plus a list of SelectedIdentData, each pointing at one
 * position by its key and AnNo number.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CreateSummarySumRequest
    {
        public string AcKey { get; set; }
        public string DocType { get; set; }
        public string Subject { get; set; }
        public string Currency { get; set; }
        public bool IsTax { get; set; }
        public DateTime InvoiceDate { get; set; }
        /// <summary>
        /// Starts null because no default list is created.
        /// </summary>
        public List<SelectedIdentData> SelectedIdents { get; set; }
    }

    public class SelectedIdentData
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
    }
}
