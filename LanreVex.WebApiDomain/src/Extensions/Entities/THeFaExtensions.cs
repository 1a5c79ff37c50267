/*
 * Extension methods turn fixed-asset rows (THeFa, THeFaQuery) and travel-order view rows into API
 * response models. GetVehicles narrows a THeFa query and can be chained before ToResponseModels or
 * the lookup projections, because each of them stays IQueryable until its last step. The
 * IQueryable-returning projections are deferred, so filtering, sorting or paging that the caller
 * adds afterwards is composed into the same query. ToLookupItems, ToSupportLookupItems and the two
 * cost projections call ToList and run the query at once. Text flags become booleans by comparing
 * them with "T", so any other value, including null, reads as false.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THeFaExtensions
    {
        /// <summary>
        /// Keeps every row of type "V", and rows of type "O" only when the company-car or rented
        /// flag is "T". Other "O" rows and all other types are dropped. For example, AcType "O",
        /// AcCompanyCar "F" and AcIsRented "T" passes.
        /// </summary>
        public static IQueryable<THeFa> GetVehicles(this IQueryable<THeFa> tHeFaList)
        {
            return tHeFaList
                    .Where(q => q.AcType == "V" || (q.AcType == "O" && (q.AcCompanyCar == "T" || q.AcIsRented == "T")));
        }

        /// <summary>
        /// Projects THeFa rows to FixedAsset. Active is true only when AcActive is "T", and Subtype
        /// and TypeSpec both receive AcTypeSpec. TypeSpecName is not set here and keeps its
        /// default; the THeFaQuery overload fills it.
        /// </summary>
        public static IQueryable<FixedAsset> ToFaResponseModels(this IQueryable<THeFa> tHeFaList)
        {
            return tHeFaList
                    .Select(q => new FixedAsset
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

                        AmountAcq = q.AnAmountAcq

                    });
        }

        /// <summary>
        /// Same mapping as the THeFa overload, plus TypeSpecName from AcTypeSpecName; keep the two
        /// overloads in step when FixedAsset gains fields.
        /// </summary>
        public static IQueryable<FixedAsset> ToFaResponseModels(this IQueryable<THeFaQuery> tHeFaList)
        {
            return tHeFaList
                    .Select(q => new FixedAsset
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

                        TypeSpecName = q.AcTypeSpecName,
                    });
        }

        /// <summary>
        /// Maps rows to Vehicle. IsFixedAsset is true only when AcType is "O", so a type "V" row
        /// gives false. The other flags compare with "T".
        /// </summary>
        public static IQueryable<Vehicle> ToResponseModels(this IQueryable<THeFa> tHeFaList)
        {
            return tHeFaList
                    .Select(q => new Vehicle
                    {
                        InventNum = q.AcInventNum,

                        CarRegNo = q.AcCarRegNo,

                        Name = q.AcName,

                        IsCompanyCar = q.AcCompanyCar == "T",

                        IsActive = q.AcActive == "T",

                        IsRented = q.AcIsRented == "T",

                        IsFixedAsset = q.AcType == "O",

                        IsSupportVehicle = q.AcSupportVehicle == "T",

                        SuppCarRegNo = q.AcSuppCarRegNo,

                        Note = q.AcNote,

                        CreatedDate = q.AdTimeIns,

                        ModifiedDate = q.AdTimeChg,

                        InsertedFrom = q.AcInsertedFrom
                    });
        }

        /// <summary>
        /// Builds lookup entries keyed by inventory number, with the registration number as
        /// designation, and runs the query through ToList. Name joins the asset name and the raw
        /// company-car flag: AcName "Van" with AcCompanyCar "T" gives "Van | T".
        /// </summary>
        public static IEnumerable<LookupItemResponse> ToLookupItems(this IQueryable<THeFa> tHeFaList)
        {
            return tHeFaList
                    .Select(q => new LookupItemResponse
                    {
                        Key = q.AcInventNum,

                        Designation = q.AcCarRegNo,

                        Name = q.AcName + " | " + q.AcCompanyCar
                    })
                    .ToList();

        }

        /// <summary>
        /// Unlike ToLookupItems, both Key and Designation are the registration number, so rows that
        /// share a CarRegNo produce equal keys. The result is materialized with ToList.
        /// </summary>
        public static IEnumerable<LookupItemResponse> ToSupportLookupItems(this IQueryable<THeFa> tHeFaList)
        {
            return tHeFaList
                    .Select(q => new LookupItemResponse
                    {
                        Key = q.AcCarRegNo,

                        Designation = q.AcCarRegNo,

                        Name = q.AcName
                    })
                    .ToList();

        }


        /// <summary>
        /// Copies travel-order view fields one to one. FullName is the surname, a space, then the
        /// first name. ProfilePhoto and Avatar are left as empty strings.
        /// </summary>
        public static IQueryable<TravelOrdersList> ToResponseModels(this IQueryable<VRwTrvl> list)
        {
            return list
                    .Select(q => new TravelOrdersList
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

                        AcVerifyStatusName = q.AcVerifyStatusName,

                        FullName = string.Format("{0} {1}", q.AcSurname, q.AcName),

                        ProfilePhoto = string.Empty,

                        Avatar = string.Empty,
                    });
        }

        /// <summary>
        /// Maps other-cost rows and materializes them with ToList. TrvlType takes anTrvlType when
        /// it has a value and otherwise the numeric value of type, so the caller's cost type only
        /// applies to rows where the view leaves it null.
        /// </summary>
        public static IEnumerable<TravelOrderOtherCostItemValue> ToReportCostsResponseModels(this IQueryable<VHrTrvlOtherCostItemValue> query, LanreVex.WebApi.Contracts.Enums.TravelOrderCostType type)
        {
            return query
                    .Select(q => new TravelOrderOtherCostItemValue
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

                        TrvlType = q.anTrvlType ?? (int)type
                    })
                    .ToList();
        }

        /// <summary>
        /// A reduced mapping with only key, currency, name, note, rounded expenses and subject.
        /// Other fields keep their defaults, and TrvlType is always 0, with no per-row value used.
        /// </summary>
        public static IEnumerable<TravelOrderOtherCostItemValue> ToReportTransportCostsResponseModels(this IQueryable<VHrTrvlOtherCostItemValue> query)
        {
            return query
                    .Select(q => new TravelOrderOtherCostItemValue
                    {
                        AcKey = q.acKey,

                        Currency = q.acCurrency,

                        Name = q.acName,

                        Note = q.acNote,

                        RoundExpenses = q.anRoundExpenses,

                        Subject = q.acSubject,

                        TrvlType = 0
                    })
                    .ToList();
        }
    }
}
