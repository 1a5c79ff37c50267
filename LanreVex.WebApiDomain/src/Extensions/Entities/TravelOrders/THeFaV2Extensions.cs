/*
 * Maps THeFa rows to VehicleV2 with the same fields as the Vehicle mapping in THeFaExtensions,
 * plus an Icon produced by ImageHelper.GetOptimalSizeImage from AbIcon.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Entities.TravelOrders
{
    public static class THeFaV2Extensions
    {
        public static IQueryable<VehicleV2> ToResponseModel(this IQueryable<THeFa> tHeFaList)
        {
            // Boolean fields are true only for the exact text "T", and IsFixedAsset only for
            // AcType "O", so null flags read as false. The result stays an IQueryable, so nothing
            // runs until it is enumerated.
            return tHeFaList
                    .Select(q => new VehicleV2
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

                        InsertedFrom = q.AcInsertedFrom,

                        Icon = ImageHelper.GetOptimalSizeImage(q.AbIcon)
                    });
        }
    }
}
