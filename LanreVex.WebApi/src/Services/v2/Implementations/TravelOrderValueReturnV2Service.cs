/*
 * Reads and creates value returns for a travel order. The list method queries the database
 * directly, pairs each value-return row with one linked cash register document and copies the
 * result into contract objects. Default data, creation and the document-type lookup are delegated
 * to the cash register manager.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class TravelOrderValueReturnV2Service : ITravelOrderValueReturnV2Service
    {
        private readonly PantheonDbContext _context;
        private readonly ICashRegisterManager _cashRegisterManager;

        public TravelOrderValueReturnV2Service(PantheonDbContext context, ICashRegisterManager cashRegisterManager)
        {
            _context = context;
            _cashRegisterManager = cashRegisterManager;
        }

        /// <summary>
        /// The outer apply keeps every value-return row even when no linked document exists; acDoc
        /// is then null. When several cash register documents are linked to the travel order
        /// through '&lt;V' links, top 1 with order by picks the lowest acKey. Results are sorted by
        /// currency, then by document key.
        /// </summary>
        public List<TravelOrderValueReturn> GetTravelOrderValueReturns(string travelOrderAcKey)
        {
            var sql = @"
                select 
                    V.acCurrency as acCurrency,
                    V.acWorker as acWorker,
                    V.adDate as adDate,
                    V.anAmount as anAmount,
                    V.anPayed as anPayed,
                    V.anPrePayed as anPrePayed,
                    V.anReturned as anReturned,
                    B.acKey as acDoc,
                    V.acLnkType as acLnkType
                from vHR_TrvlValueRet V
                outer apply (
                    select top 1 B.acKey
                    from vHE_CashReg B
                    join tHE_CashRegItem BP on BP.acKey = B.acKey
                    join tHR_LinkTrvlCashRegItem L on BP.anNo = L.anLnkNo and B.acKey = L.acLnkKey
                    where L.acType = '<V' and L.acKey = V.acKey
                    order by B.acKey
                ) B
                where V.acKey = @acKey
                order by V.acCurrency, B.acKey";

            // The travel order key is passed as a parameter rather than spliced into the SQL text.
            var rows = SpCall.WithContext(_context)
                .WithSql(sql)
                .WithParameter("@acKey", travelOrderAcKey)
                .ExecuteScript<VHrTrvlValueRet>()
                .ToList();

            return rows.Select(v => new TravelOrderValueReturn
            {
                AcCurrency = v.AcCurrency,
                AcWorker = v.AcWorker,
                AdDate = v.AdDate,
                AnAmount = v.AnAmount,
                AnPayed = v.AnPayed,
                AnPrePayed = v.AnPrePayed,
                AnReturned = v.AnReturned,
                AcDoc = v.AcDoc,
                AcLnkType = v.AcLnkType
            }).ToList();
        }

        /// <summary>
        /// Currency may be null, and the manager decides what a null currency means.
        /// </summary>
        public TravelOrderValueReturnDefaultDataResponse GetTravelOrderValueReturnDefaultData(string travelOrderAcKey, string currency = null)
        {
            return _cashRegisterManager.GetTravelOrderValueReturnDefaultData(travelOrderAcKey, currency);
        }

        /// <summary>
        /// The request and user id are forwarded unchanged, and the manager's response is returned
        /// as is.
        /// </summary>
        public CreateTravelOrderValueReturnResponse CreateTravelOrderValueReturn(
            string travelOrderAcKey,
            CreateTravelOrderValueReturnRequest request,
            int userId)
        {
            return _cashRegisterManager.CreateTravelOrderValueReturn(
                travelOrderAcKey,
                request,
                userId);
        }

        /// <summary>
        /// Uses the same response shape as the payment-order document-type lookup, filled from the
        /// value-return variant of the manager call.
        /// </summary>
        public CashRegisterDocumentTypeLookupResponse GetValueReturnDocumentTypesForTravelOrder(string travelOrderAcKey)
        {
            var items = _cashRegisterManager
                .GetValueReturnDocumentTypesForTravelOrder(travelOrderAcKey)
                .ToList();

            return new CashRegisterDocumentTypeLookupResponse
            {
                DocumentTypes = items
            };
        }
    }
}
