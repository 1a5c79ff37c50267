/*
 * Contracts for document operations with no behaviour. They cover a request naming a document key,
 * two document types and a date, a transfer statistic row made only of strings, and a posting
 * response that carries success flags beside a sequence of ident-and-error pairs.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class InvoiceCreateNewAndCancelData
    {
        public string AcKey { get; set; }

        public string DocTypeCancel { get; set; }

        public string DocTypePositive { get; set; }

        public DateTime Date { get; set; }
    }

    public class InvoiceTransferStatistic
    {
        public string AcKey { get; set; }

        public string AcKeyAdd { get; set; }

        public string AcTransferType { get; set; }

        public string AcError { get; set; }

        public string AcComment { get; set; }

    }

    public class MovePostingErrorResponseModel
    {
        public string Ident { get; set; }
        public string Error { get; set; }

    }

    public class MovePostingResponseModel
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public bool IsNonConfirmed { get; set; }
        public bool IsSuccess { get; set; }
        /// <summary>
        /// HasErrors is stored apart from Errors, so nothing here ties the flag to whether the
        /// sequence is empty or null.
        /// </summary>
        public bool HasErrors { get; set; }
        public IEnumerable<MovePostingErrorResponseModel> Errors { get; set; }
    }
}
