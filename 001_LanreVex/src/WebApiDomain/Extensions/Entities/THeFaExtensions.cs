/*
 * Turns fixed-asset and travel rows into response models through LINQ projections. The fixed-asset
 * mappers turn T/F text columns into booleans by comparing with T, so any other value, null
 * included, becomes false. Methods that return IQueryable stay deferred and can be filtered
 * further before they run. The lookup and cost report mappers call ToList and run the query at
 * once. GetVehicles only filters and keeps the row type, so it can precede any of the THeFa
 * projections.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Models;


namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THeFaExtensions
    {
        /// <summary>
        /// Keeps rows of type V, plus type O rows flagged T as company cars. For example, an O row
        /// with AcCompanyCar F, or any W row, is dropped. The literals equal FixedAssetType.Vehicle
        /// and FixedAssetType.FixedAsset.
        /// </summary>
        public static IQueryable<THeFa> GetVehicles(this IQueryable<THeFa> tHeFaList)
        {
            return tHeFaList.Where(q =>
                    (q.AcType == "V") ||
                    (q.AcType == "O" && q.AcCompanyCar == "T"));
        }

        /// <summary>
        /// Projects assets into FixedAsset; Subtype and TypeSpec both take AcTypeSpec, so they
        /// always hold the same value.
        /// </summary>
        public static IQueryable<FixedAsset> ToFaResponseModels(this IQueryable<THeFa> tHeFaList)
        {
            return
                tHeFaList.Select(q => new FixedAsset()
                {
                    AnQid = q.AnQid,
                    Active = q.AcActive == "T",
                    CarRegNo = q.AcCarRegNo,
                    DateOfAcq = q.AdDateOfAcq,
                    DateOfActivation = q.AdDateOfActivat,
                    InventNum = q.AcInventNum,
                    Name = q.AcName,
                    Quantity = q.AnQty,
                    SetOf = q.AcSetOf,
                    Type = q.AcType,
                    Subtype = q.AcTypeSpec,
                    TypeSpec = q.AcTypeSpec,
                    AmountAcq = q.AnAmountAcq,
                });
        }

        /// <summary>
        /// Same projection for the query view rows, adding TypeSpecName from AcTypeSpecName, which
        /// the THeFa overload leaves unset.
        /// </summary>
        public static IQueryable<FixedAsset> ToFaResponseModels(this IQueryable<THeFaQuery> tHeFaList)
        {
            return
                tHeFaList.Select(q => new FixedAsset()
                {
                    AnQid = q.AnQid,
                    Active = q.AcActive == "T",
                    CarRegNo = q.AcCarRegNo,
                    DateOfAcq = q.AdDateOfAcq,
                    DateOfActivation = q.AdDateOfActivat,
                    InventNum = q.AcInventNum,
                    Name = q.AcName,
                    Quantity = q.AnQty,
                    SetOf = q.AcSetOf,
                    Type = q.AcType,
                    Subtype = q.AcTypeSpec,
                    AmountAcq = q.AnAmountAcq,
                    TypeSpec = q.AcTypeSpec,
                    TypeSpecName = q.AcTypeSpecName
                });
        }

        /// <summary>
        /// Builds Vehicle models. IsFixedAsset is true only for type O, so a V row reports false,
        /// and each other flag is true only when its column is T.
        /// </summary>
        public static IQueryable<Vehicle> ToResponseModels(this IQueryable<THeFa> tHeFaList)
        {
            return tHeFaList.Select(q => new Vehicle
            {
                InventNum = q.AcInventNum,
                CarRegNo = q.AcCarRegNo,
                Name = q.AcName,
                IsCompanyCar = q.AcCompanyCar == "T",
                IsActive = q.AcActive == "T",
                IsFixedAsset = q.AcType == "O",
                IsSupportVehicle = q.AcSupportVehicle == "T",
                SuppCarRegNo = q.AcSuppCarRegNo,
                Note = q.AcNote,
                CreatedDate = q.AdTimeIns,
                ModifiedDate = q.AdTimeChg,
                InsertedFrom = q.AcInsertedFrom,
            });
        }

        /// <summary>
        /// Materializes lookup items keyed by inventory number. Name joins the asset name and the
        /// company car flag, so Van and T give Van | T.
        /// </summary>
        public static IEnumerable<LookupItemResponse> ToLookupItems(this IQueryable<THeFa> tHeFaList)
        {
            return tHeFaList.Select(q => new LookupItemResponse
            {
                Key = q.AcInventNum,
                Designation = q.AcCarRegNo,
                Name = q.AcName + " | " + q.AcCompanyCar
            }).ToList();
        }

        /// <summary>
        /// Materializes lookups keyed by registration number, used as both Key and Designation, so
        /// rows sharing a registration produce duplicate keys.
        /// </summary>
        public static IEnumerable<LookupItemResponse> ToSupportLookupItems(this IQueryable<THeFa> tHeFaList)
        {
            return tHeFaList.Select(q => new LookupItemResponse
            {
                Key = q.AcCarRegNo,
                Designation = q.AcCarRegNo,
                Name = q.AcName
            }).ToList();
        }


        /// <summary>
        /// Copies travel order view rows into list models field for field; the result stays
        /// deferred.
        /// </summary>
        public static IQueryable<TravelOrdersList> ToResponseModels(this IQueryable<VRwTrvl> list)
        {
            return list.Select(q => new TravelOrdersList
            {
                AcKey = q.AcKey,
                AcVehicle = q.AcVehicle,
                AcDept = q.AcDept,
                AcPayer = q.AcPayer,
                AcStatus = q.AcStatus,
                AcWorker = q.AcWorker,
                AdDate = q.AdDate,
                AdDateYourney = q.AdDateYourney,
                AnExpenses = q.AnExpenses,
                AnValue = q.AnValue,
                AdDateHourFromMax = q.AdDateHourFromMax,
                AdDateHourFromMin = q.AdDateHourFromMin,
                AcVerifyStatus = q.AcVerifyStatus,
                AcVerifyStatusName = q.AcVerifyStatusName
            });
        }

        /// <summary>
        /// Materializes cost items. When a row has no anTrvlType, the type argument fills in, so
        /// null with OvernightStay gives 2, while a stored value always wins.
        /// </summary>
        public static IEnumerable<TravelOrderOtherCostItemValue> ToReportCostsResponseModels(
            this IQueryable<VHrTrvlOtherCostItemValue> query, TravelOrderCostType type)
        {
            return query.Select(q => new TravelOrderOtherCostItemValue
            {
                AcKey = q.acKey,
                AcKeyView = q.acKeyView,
                City = q.acCity,
                Confrm = q.acConfrm,
                CostDrv = q.acCostDrv,
                Country = q.acCountry,
                Currency = q.acCurrency,
                Date = q.adDate,
                DateCost = q.adDateCost,
                Dept = q.acDept,
                DocType = q.acDocType,
                IREK = q.acIREK,
                Name = q.acName,
                Note = q.acNote,
                NotForPayment = q.acNotForPayment,
                NotInCurrency = q.acNotInCurrency,
                Post = q.acPost,
                RoundExpenses = q.anRoundExpenses,
                Subject = q.acSubject,
                Type = q.anType,
                Worker = q.acWorker,
                TrvlType = q.anTrvlType ?? (int) type
            }).ToList();
        }

        /// <summary>
        /// Materializes a reduced cost item with only key, currency, name, note, rounded expenses
        /// and subject set. TrvlType is always 0, the Transport value, whatever the row holds.
        /// </summary>
        public static IEnumerable<TravelOrderOtherCostItemValue> ToReportTransportCostsResponseModels(
            this IQueryable<VHrTrvlOtherCostItemValue> query)
        {
            return query.Select(q => new TravelOrderOtherCostItemValue
                {
                    AcKey = q.acKey,
                    Currency = q.acCurrency,
                    Name = q.acName,
                    Note = q.acNote,
                    RoundExpenses = q.anRoundExpenses,
                    Subject = q.acSubject,
                    TrvlType = (int) TravelOrderCostType.Transport
                })
                .ToList();
        }
    }
}
