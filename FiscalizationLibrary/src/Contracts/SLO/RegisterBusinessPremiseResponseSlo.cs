/*
 * Carries the outcome of a premise registration: success flag, message id, time, and error code
 * and text.
 */
using System;

namespace FiscalizationLibrary.Contracts.SLO
{
    public class RegisterBusinessPremiseResponseSlo
    {
        public bool IsSuccess { get; set; }
        public string MsgId { get; set; }
        public DateTime DateTime { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }
}
