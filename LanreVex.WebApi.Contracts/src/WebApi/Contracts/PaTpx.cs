/*
 * Three small contracts: parallel currency and payment method settings, a connection test result
 * with message and error text, and a fiscal server name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaTpxParams
    {
        public string ParallelCurrency { get; set; }
        public string ParallelPaymentMethod { get; set; }
    }

    public class PaTestConnectionResult
    {
        public string Message { get; set; }
        public string Error { get; set; }
    }

    public class CheckFiscalServer
    {
        public string FiscalServer { get; set; }
    }
}
