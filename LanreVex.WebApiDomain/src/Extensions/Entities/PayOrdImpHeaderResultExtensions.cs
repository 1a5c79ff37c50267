using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Extensions.Entities;

/// <summary>
/// PayOrdImpHeaderResultExtensions
/// </summary>
public static class PayOrdImpHeaderResultExtensions
{
    public static ImportStatementHeaderResponse ToResponse(this PayOrdImpHeaderResult header)
    {
        return new ImportStatementHeaderResponse
        {
            TrRn = header.TrRn,
            AcName = header.AcName,
            Zst = header.Zst,
            AdDate = header.AdDate,
            PrSaldo = header.PrSaldo,
            SaldoBR = header.SaldoBR,
            SaldoDB = header.SaldoDB,
            NovSaldo = header.NovSaldo,
            StPozic = header.StPozic,
            AcDocType = header.AcDocType,
            Temeljnica = header.Temeljnica,
            AcDoc = header.AcDoc,
            AcLinkDoc = header.AcLinkDoc,
            AcNote = header.AcNote,
            AcCurrency = header.AcCurrency,
            AnFXRate = header.AnFXRate,
            AcMarked = header.AcMarked
        };
    }
}
