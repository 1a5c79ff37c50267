/*
 * Manages vehicles stored as THeFa rows. Vehicle models are mapped onto entities by the private
 * Update helper, which both Add and Update use. Add also assigns the next numeric inventory
 * number. Reads go through the GetVehicles and ToResponseModels extensions, and deletion is done
 * row by row through a stored procedure. ValidateModel trims the model's keys and checks for a
 * duplicate registration. It should run before Add or Update, because the helper stores CarRegNo
 * exactly as given.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Validations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VehicleManager : BaseManager<THeFa>, IVehicleManager
    {
        public VehicleManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <summary>
        /// The new entity is only added to the context; neither this method nor Update calls
        /// SaveChanges.
        /// </summary>
        public THeFa Add(Vehicle vehicle, int userId)
        {
            THeFa item = new THeFa
            {
                AcInventNum = GetInventNumber(),
                AnUserIns = userId,
                AdTimeIns = DateTime.Now,
                AcInsertedFrom = "W",
                AcTypeSpec = string.Empty
            };

            // The helper fills every mapped field before the entity is attached, so the Add call
            // already sees a complete row.
            this.Update(item, vehicle, userId);
            this.DbEntitySet.Add(item);
            return item;
        }


        /// <summary>
        /// Expects a row with the model's InventNum to exist. If none does, item is null and the
        /// helper throws on its first assignment.
        /// </summary>
        public THeFa Update(Vehicle vehicle, int userId)
        {
            THeFa item = DbEntitySet.FirstOrDefault(q => q.AcInventNum == vehicle.InventNum);

            this.Update(item, vehicle, userId);
            base.DbEntitySet.Update(item);
            return item;
        }

        /// <summary>
        /// Projects to response models without tracking and returns null when no vehicle has that
        /// inventory number.
        /// </summary>
        public Vehicle GetVehicle(string inventNumber)
        {
            return this.DbEntitySet.GetVehicles().ToResponseModels().AsNoTracking().FirstOrDefault(q => q.InventNum == inventNumber);
        }

        public Vehicle GetVehicleByCarReg(string carReg)
        {
            return this.DbEntitySet.GetVehicles().ToResponseModels().AsNoTracking().FirstOrDefault(q => q.CarRegNo == carReg);
        }

        /// <summary>
        /// Passing the vehicle's own inventory number excludes that row, so an edit that keeps its
        /// registration returns false.
        /// </summary>
        public bool CheckIfVehicleExists(string carRegNo, string inventNumber)
        {
            // Same rule as the model check: another vehicle already has this registration.
            return DbEntitySet.GetVehicles().Any(q => q.AcInventNum != inventNumber && q.AcCarRegNo == carRegNo);
        }

        public IQueryable<THeFa> Get(string keywords)
        {
            // Whitespace-only keywords trim to empty and return every active vehicle.
            keywords = keywords?.Trim();
            var items = this.DbEntitySet.GetVehicles().Where(q => q.AcActive == "T" && (string.IsNullOrEmpty(keywords) || q.AcInventNum.Contains(keywords) || q.AcCarRegNo.Contains(keywords) || q.AcName.Contains(keywords)))
                .OrderBy(o => o.AcName);
            return items;
        }

        public List<Vehicle> GetFilterDropdownData()
        {
            // Fills only CarRegNo and Name, for example Name "AB123, Van" for registration "AB123"
            // and name "Van".
            return this.DbEntitySet.GetVehicles().Where(q => q.AcActive == "T").Select(q => new Vehicle
            {
                CarRegNo = q.AcCarRegNo,
                Name = $"{q.AcCarRegNo}, {q.AcName}"
            }).ToList();
        }

        public IQueryable<THeFa> GetSupportVehicles(string keywords)
        {
            keywords = keywords?.Trim();
            // Reads the set directly rather than through GetVehicles. Only rows with AcType "O",
            // which the helper writes for fixed assets, and AcSupportVehicle "T" qualify.
            var items = this.DbEntitySet.Where(q => q.AcActive == "T" && q.AcType == "O" && q.AcSupportVehicle == "T" && (string.IsNullOrEmpty(keywords) || q.AcInventNum.Contains(keywords) || q.AcCarRegNo.Contains(keywords) || q.AcName.Contains(keywords)))
                .OrderBy(o => o.AcName);
            return items;
        }

        public PagedResult<Vehicle> Get(PagedRequest pagedRequest)
        {
            var queryResults = this.DbEntitySet.GetVehicles()
                .ToResponseModels()
                .Filter(pagedRequest)
                .Where(q => string.IsNullOrEmpty(pagedRequest.Keywords) || q.Name.StartsWith(pagedRequest.Keywords) || q.Note.Contains(pagedRequest.Keywords) || q.CarRegNo.StartsWith(pagedRequest.Keywords));

            // The count is taken before Sort and Paginate, so TotalItems covers every filtered
            // row.
            return new PagedResult<Vehicle>
            {
                TotalItems = queryResults.Count(),
                Items = queryResults.Sort(pagedRequest).Paginate(pagedRequest)
            };
        }

        /// <summary>
        /// Ids with no matching row are skipped. Each match gets its own stored procedure call, and
        /// the call's result is read and not used.
        /// </summary>
        public void Delete(IEnumerable<string> ids, int userId)
        {
            var items = DbEntitySet.Where(q => ids.Contains(q.AcInventNum)).ToList();

            foreach (var item in items)
            {
                SpCall
                    .WithContext(this.Context)
                    .WithSpName("pRW_SetTrvlVehicleDelete")
                    .WithParameter("cType", "V")
                    .WithParameter("cInventNum", item.AcInventNum)
                    .WithParameter("cStatus", string.Empty)
                    .WithParameter("cError", string.Empty)
                    .WithParameter("nUserId", userId)
                    .Execute<SpExecResult>().FirstOrDefault();
            }
        }

        public IEnumerable<ValidationMessage> ValidateModel(Vehicle vehicle)
        {
            // Trimming changes the caller's model, so later Add or Update calls store the trimmed
            // keys and look up by the trimmed InventNum.
            var validator = new ModelValidator(vehicle);

            // Both keys are trimmed when present, so a null registration is left for the
            // Required rule to report.
            vehicle.InventNum = vehicle.InventNum?.Trim();
            vehicle.CarRegNo = vehicle.CarRegNo?.Trim();

            // Name must be at least 5 characters. CarRegNo is only required, with no length rule.
            validator.Required(nameof(vehicle.CarRegNo));
            validator.MinLength(nameof(vehicle.Name), 5);

            // Check if reg number already exists
            var regNumber = DbEntitySet.GetVehicles().FirstOrDefault(q => vehicle.InventNum != q.AcInventNum && q.AcCarRegNo == vehicle.CarRegNo);
            if (regNumber != null)
            {
                // Passes the conflicting registration, which by the query above equals the model's
                // own value.
                validator.NotEqual(nameof(vehicle.CarRegNo), regNumber.AcCarRegNo);
            }

            return validator.ValidationMessages;
        }

        /// <summary>
        /// Reads every inventory number into memory and skips non-numeric ones. For "0041", "A7"
        /// and "0100" the maximum is 100, so the result is "0101". An empty table gives "0001", and
        /// values past 9999 are returned without padding, for example "10000".
        /// </summary>
        private string GetInventNumber()
        {
            var inventNumbers = DbEntitySet.Select(q => q.AcInventNum).ToList();

            var max = 0;
            foreach (var nextResult in inventNumbers)
            {
                if (int.TryParse(nextResult, out int otherValues))
                {
                    if (otherValues > max)
                    {
                        max = otherValues;
                    }
                }
            }

            return (max + 1).ToString("0000");
        }

        /// <summary>
        /// Boolean flags are stored as "T" or "F". IsFixedAsset also sets AcType to "O" or "V".
        /// </summary>
        private void Update(THeFa tHeFa, Vehicle vehicle, int userId)
        {
            tHeFa.AcType = vehicle.IsFixedAsset ? "O" : "V";
            tHeFa.AcCompanyCar = vehicle.IsFixedAsset ? "T" : "F";
            tHeFa.AcName = vehicle.Name?.Trim();
            tHeFa.AcCarRegNo = vehicle.CarRegNo;
            tHeFa.AcSupportVehicle = vehicle.IsSupportVehicle ? "T" : "F";
            // A registration in AcSuppCarRegNo is stored only for vehicles that are not support
            // vehicles; support vehicles get an empty string.
            tHeFa.AcSuppCarRegNo = !vehicle.IsSupportVehicle ? vehicle.SuppCarRegNo?.Trim() : string.Empty;
            tHeFa.AcNote = vehicle.Note?.Trim();
            tHeFa.AcActive = vehicle.IsActive ? "T" : "F";
            tHeFa.AdTimeChg = DateTime.Now;
            tHeFa.AnUserChg = userId;
            // Keeps an existing AcSetOf and turns a null one into an empty string, which gives new
            // rows an empty value.
            tHeFa.AcSetOf = tHeFa.AcSetOf != null ? tHeFa.AcSetOf : string.Empty;
        }
    }
}
