/*
 * Turns prepared cash report data into a byte array for output.
 */
using LanreVex.BackOffice.Models.CashTransactions;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ICashReportService
    {
        byte[] GetBytes(CashReportData reportData);
    }
}
