/*
 * Lists, validates, updates, navigates and deletes vehicles stored as THeFa rows, starting every
 * lookup from the GetVehicles extension. Get maps rows to VehicleV2 with ToResponseModel, then
 * filters, counts, sorts and pages them. Update copies the model onto the tracked entity without
 * saving, while Delete checks travel orders first and saves at once. ValidateModel trims InventNum
 * and CarRegNo on the model itself. Running it before Update means Update looks up and stores the
 * trimmed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Extensions.Entities.TravelOrders;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Validations;

namespace LanreVex.WebApiDomain.Managers.v2;

public class VehicleV2Manager : BaseManager<THeFa>, IVehicleV2Manager 
{
    /// <summary>
    /// Used only by Delete, to check whether a registration number is referenced by travel orders.
    /// </summary>
    private readonly ITravelOrderManager _travelOrderManager;
    public VehicleV2Manager(PantheonDbContext context, ITravelOrderManager travelOrderManager) : base(context)
    {
        _travelOrderManager = travelOrderManager;
    }
    
    public PagedResult<VehicleV2> Get(PagedRequest pagedRequest)
    {
        // Keywords are lowercased once; null becomes empty, which turns the keyword filter off.
        // Likewise an empty Status turns the status filter off.
        var keywords = pagedRequest.Keywords != null ? pagedRequest.Keywords.ToLower() : string.Empty;

        // A row matches when its name, note or registration contains the keywords, ignoring case.
        // Ordering by AnQid before projection gives a fixed base order before Filter applies the
        // request's own filters.
        var query =
            DbEntitySet.GetVehicles()
                .Where(q => (string.IsNullOrEmpty(pagedRequest.Status) || q.AcActive == pagedRequest.Status)
                            && (string.IsNullOrEmpty(keywords) || q.AcName.ToLower().Contains(keywords)
                                                               || q.AcNote.ToLower().Contains(keywords)
                                                               || q.AcCarRegNo.ToLower().Contains(keywords)))
                .OrderBy(q => q.AnQid)
                .ToResponseModel()
                .Filter(pagedRequest);
        
        // TotalItems counts all filtered matches before Sort and Paginate run, so it reports the
        // full match count rather than the size of the returned page.
        var vehicles = new PagedResult<VehicleV2>
        {
            TotalItems = query.Count(),
            Items = query
                .Sort(pagedRequest)
                .Paginate(pagedRequest)
        };
        
        return vehicles;
    }

    public VehicleV2 GetVehicle(string inventNumber)
    {
        // Returns null when no vehicle has this inventory number.
        var vehicle = DbEntitySet.GetVehicles().ToResponseModel().AsNoTracking().FirstOrDefault(q => q.InventNum == inventNumber);
        return vehicle;
    }
    
    /// <summary>
    /// Trims InventNum and CarRegNo in place on the passed model; a null CarRegNo is left null
    /// so that Required reports it.
    /// </summary>
    public IEnumerable<ValidationMessage> ValidateModel(VehicleV2 vehicle)
    {
        var validator = new ModelValidator(vehicle);

        vehicle.InventNum = vehicle.InventNum?.Trim();
        vehicle.CarRegNo = vehicle.CarRegNo?.Trim();
        
        validator.Required(nameof(vehicle.CarRegNo));
        validator.MinLength(nameof(vehicle.Name), 5);
        
        // This looks for a different vehicle, one with another inventory number, that has the same
        // registration. When such a vehicle exists, its registration is passed to NotEqual for
        // CarRegNo.
        var vehicleByCarRegNo = DbEntitySet.GetVehicles().FirstOrDefault(q => vehicle.InventNum != q.AcInventNum
                                                                              &&  q.AcCarRegNo == vehicle.CarRegNo);
        
        if(vehicleByCarRegNo != null)
            validator.NotEqual(nameof(vehicle.CarRegNo), vehicleByCarRegNo.AcCarRegNo);
        
        return validator.ValidationMessages;
    }

    public THeFa Update(VehicleV2 vehicle, int userId)
    {
        // There is no null check, so the inventory number must belong to an existing vehicle.
        var entity = DbEntitySet.FirstOrDefault(q => q.AcInventNum == vehicle.InventNum);
        Update(entity!, vehicle, userId);
        // The entity is marked modified but not saved; the caller must call SaveChanges.
        var entry = DbEntitySet.Update(entity!);
        entry.Property(x => x.AnQid).IsModified = false;
            
        return entity!; 
    }

    private void Update(THeFa tHeFa, VehicleV2 vehicle, int userId)
    {
        // Flags are stored as letters: type "O" for a fixed asset and "V" otherwise. The yes/no
        // columns use "T" or "F".
        tHeFa.AcType = vehicle.IsFixedAsset ? "O" : "V";
        tHeFa.AcCompanyCar = vehicle.IsFixedAsset ? "T" : "F";
        tHeFa.AcName = vehicle.Name?.Trim();
        tHeFa.AcCarRegNo = vehicle.CarRegNo;
        tHeFa.AcSupportVehicle = vehicle.IsSupportVehicle ? "T" : "F";
        // A support vehicle gets an empty support registration; otherwise the trimmed SuppCarRegNo
        // is stored.
        tHeFa.AcSuppCarRegNo = !vehicle.IsSupportVehicle ? vehicle.SuppCarRegNo?.Trim() : string.Empty;
        tHeFa.AcNote = vehicle.Note?.Trim();
        tHeFa.AcActive = vehicle.IsActive ? "T" : "F";
        tHeFa.AdTimeChg = DateTime.Now;
        tHeFa.AnUserChg = userId;
        // An existing AcSetOf is kept, and a null one becomes an empty string.
        tHeFa.AcSetOf = tHeFa.AcSetOf != null ? tHeFa.AcSetOf : string.Empty ;
        tHeFa.AcIsRented = vehicle.IsRented ? "T" : "F";

        // The icon changes only for a data URL. The text after the first comma is base64-decoded,
        // so "data:image/png;base64,XYZ" decodes "XYZ". An empty or non-data-URL icon leaves
        // AbIcon unchanged, and invalid base64 makes Convert throw a FormatException.
        if (!string.IsNullOrEmpty(vehicle.Icon))
        {
            if (vehicle.Icon.StartsWith("data:image"))
            {
                var base64Data = vehicle.Icon.Split(',');
                if (base64Data.Length > 1)
                {
                    var rawBase64 = base64Data[1];
                    tHeFa.AbIcon = Convert.FromBase64String(rawBase64);
                }
            }
        }
    }

    /// <summary>
    /// This finds the nearest inventory number before or after the current one, comparing the
    /// strings in the database. For INV1, INV3 and INV7 with current INV3, previous gives INV1 and
    /// next gives INV7. It returns null at either end or for an unknown number.
    /// </summary>
    public string GetNeighbourVehicle(string inventNum, bool isPrevious)
    {
        var currentVehicle = DbEntitySet.GetVehicles().FirstOrDefault(v => v.AcInventNum == inventNum);
        if (currentVehicle == null)
            return null; 

        var query = DbEntitySet.GetVehicles();

        if (isPrevious)
            query = query.Where(v => string.Compare(v.AcInventNum, currentVehicle.AcInventNum) < 0)
                .OrderByDescending(v => v.AcInventNum); 
        else 
            query = query.Where(v => string.Compare(v.AcInventNum, currentVehicle.AcInventNum) > 0)
                .OrderBy(v => v.AcInventNum); 
        return query.FirstOrDefault()?.AcInventNum;
    }

    public VehicleV2 GetLastAddedVehicle()
    {
        // The highest AnQid is taken as the most recently added vehicle; the result is null when
        // there are none.
        return DbEntitySet.GetVehicles()
            .OrderByDescending(v => v.AnQid)
            .ToResponseModel()
            .FirstOrDefault();
    }

    public StatusResponse Delete(string inventNum, int userId)
    {
        var vehicle = DbEntitySet
            .GetVehicles()
            .FirstOrDefault(q => q.AcInventNum == inventNum);
            
        if(vehicle == null)
            return StatusResponse.NotOk();

        // A vehicle without a registration skips the travel-order check.
        if(!string.IsNullOrEmpty(vehicle.AcCarRegNo) && _travelOrderManager.IsVehicleInUse(vehicle.AcCarRegNo))
            return StatusResponse.NotOk("IN_USE");

        // A save that fails with "REFERENCE constraint" in the inner message is also reported as
        // IN_USE. Any other DbUpdateException propagates to the caller.
        try
        {
            DbEntitySet.Remove(vehicle);
            Context.SaveChanges();

            return StatusResponse.Ok();
        }
        catch (DbUpdateException ex)
            when (ex.InnerException?.Message?.Contains("REFERENCE constraint") ?? false)
            { 
                return StatusResponse.NotOk("IN_USE");
            }
    }
}
