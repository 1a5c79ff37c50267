/*
 * Manages fixed-asset rows: it creates them with a generated inventory number, updates them from a
 * FixedAsset model, deletes them, and answers list, lookup and search queries. Add and the public
 * Update both send field mapping through the private Update, so type, flags and change stamps are
 * set the same way on both paths. Add and Update only stage changes in the context, while Delete
 * saves at once. The paged search runs a SQL resource, narrows the rows in the query, then matches
 * keywords in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApiLibs.Validations;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeFaManager : BaseManager<THeFa>, ITHeFaManager
    {
        public static readonly int ActiveOnly = 2;
        public static readonly int ActiveAndInactive = 1;
        public static readonly int InactiveOnly = 3;

        public THeFaManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns the whole entity set as an unexecuted query, with no type or subtype filter.
        /// </summary>
        public IQueryable<THeFa> Get()
        {
            return DbEntitySet;
        }

        /// <summary>
        /// Insert stamps and the next inventory number are set first. The private Update then fills
        /// the model fields, and the entity is added to the set without saving.
        /// </summary>
        public THeFa Add(FixedAsset fixedAsset, int userId)
        {
            THeFa addTheFa = new THeFa
            {
                AcInventNum = GetInventNumber(),
                AnUserIns = userId,
                AdTimeIns = DateTime.Now,
                AcInsertedFrom = "W",
                AcTypeSpec = string.Empty
            };
            Update(addTheFa, fixedAsset, userId);
            DbEntitySet.Add(addTheFa);
            return addTheFa;
        }

        public THeFa Update(FixedAsset fixedAsset, int userId)
        {
            // Finds the row by the model's inventory number, the key this class also uses for
            // single reads and deletes.
            var updateTheFa = DbEntitySet.FirstOrDefault(q => q.AcInventNum == fixedAsset.InventNum);
            Update(updateTheFa, fixedAsset, userId);
            DbEntitySet.Update(updateTheFa);
            return updateTheFa;
        }

        public IEnumerable<THeFa> GetFixedAssets()
        {
            // Only rows with an inventory number, type "O" and subtype "W" are returned.
            // GetFixedAssetsLookup searches this same set.
            return DbEntitySet.Where(q => !string.IsNullOrEmpty(q.AcInventNum) && q.AcType == "O" && q.AcTypeSpec == "W");
        }

        public FixedAsset GetFixedAsset(string inventNumber)
        {
            // ToFaResponseModels maps the row to the contract model; the result is null when no
            // row has this inventory number.
            return DbEntitySet.Where(q => q.AcInventNum == inventNumber).ToFaResponseModels().FirstOrDefault();
        }

        public bool Delete(string id)
        {
            var fixedAsset = DbEntitySet.FirstOrDefault(s => s.AcInventNum == id);
            if (fixedAsset != null)
            {
                DbEntitySet.Remove(fixedAsset);
                Context.SaveChanges();
            }
            // Returns true whether or not a row existed; a missing id does nothing and saves
            // nothing.
            return true;
        }


        public PagedResult<FixedAsset> GetFixedAssets(FixedAssetSearchModel search)
        {
            // The number-formatted keyword is compared only with quantity and acquisition amount,
            // and those checks are skipped when it comes back empty.
            string keywordsNumber = search.Keywords.ToNumberFormat();
            string spName = SqlResourceHelper.GetResourceContent("FixedAsset.GetFixedAssets");
            // Runs the SQL text from the resource with the seven location-subtype parameters, then
            // filters on type, subtype and status before ToList. Keyword matching runs in memory
            // after that, so the OrdinalIgnoreCase overloads and date formatting are evaluated by
            // .NET. With keywords "12", a row matches if its inventory number starts with 12; if
            // its name, subtype name or registration contains 12; or if a formatted date or number
            // starts with it.
            var query = SpCall.WithContext(Context)
                .WithSql(spName)
                .WithParameter("LocTypeSpecW", search.LocTypeSpecW)
                .WithParameter("LocTypeSpecC", search.LocTypeSpecC)
                .WithParameter("LocTypeSpecD", search.LocTypeSpecD)
                .WithParameter("LocTypeSpecL", search.LocTypeSpecL)
                .WithParameter("LocTypeSpecS", search.LocTypeSpecS)
                .WithParameter("LocTypeSpecB", search.LocTypeSpecB)
                .WithParameter("LocTypeSpecT", search.LocTypeSpecT)
                .ExecuteScript<THeFaQuery>()
                .Where(q => !string.IsNullOrEmpty(q.AcInventNum))
                .Where(q => q.AcType == "O")
                .Where(q => string.IsNullOrEmpty(search.Subtype) || q.AcTypeSpec == search.Subtype)
                .Where(q => string.IsNullOrEmpty(search.Status) || q.AcActive == search.Status)
                .ToList()
                .Where(q =>
                    string.IsNullOrEmpty(search.Keywords)
                    || (!string.IsNullOrEmpty(q.AcInventNum) && q.AcInventNum.StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase))
                    || (!string.IsNullOrEmpty(q.AcName) && q.AcName.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase))
                    || (!string.IsNullOrEmpty(q.AcTypeSpecName) && q.AcTypeSpecName.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase))
                    || (!string.IsNullOrEmpty(q.AcCarRegNo) && q.AcCarRegNo.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase))
                    || (q.AdDateOfAcq.HasValue ? q.AdDateOfAcq.Value.ToString(search.LocDateFormat).StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase) : false)
                    || (q.AdDateOfActivat.HasValue ? q.AdDateOfActivat.Value.ToString(search.LocDateFormat).StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase) : false)
                    || (!string.IsNullOrEmpty(keywordsNumber) && q.AnQty.ToStringNumber().StartsWith(keywordsNumber))
                    || (!string.IsNullOrEmpty(keywordsNumber) && q.AnAmountAcq.ToStringNumber().StartsWith(keywordsNumber)))
                .AsQueryable()
                .ToFaResponseModels();

            // Items and TotalItems both come from the full filtered set, so no page is cut here.
            return new PagedResult<FixedAsset>
            {
                Items = query.ToList(),

                TotalItems = query.Count()
            };
        }

        public IEnumerable<LookupItemResponse> GetSubtypes()
        {
            // Projects each row to its subtype code, used as both key and name. Distinct collapses
            // repeats, so each subtype appears once.
            return DbEntitySet
                .Select(q => new LookupItemResponse()
                {
                    Key = q.AcTypeSpec,
                    Name = q.AcTypeSpec,
                })
                .Distinct()
                    .ToList();
        }

        public IEnumerable<LookupItemResponse> GetFixedAssetsLookup(string searchTerm = "")
        {
            // Matches inventory number or name by case-insensitive containment, within the type
            // "O"/subtype "W" set. Designation joins both with a hyphen, e.g. "0011-Desk".
            return DbEntitySet.Where(q => (string.IsNullOrEmpty(searchTerm) || q.AcInventNum.ToLower().Contains(searchTerm.ToLower()) || q.AcName.ToLower().Contains(searchTerm.ToLower())) && !string.IsNullOrEmpty(q.AcInventNum) && q.AcType == "O" && q.AcTypeSpec == "W")
                .Select(s => new LookupItemResponse
                {
                    Key = s.AcInventNum,
                    Designation = $"{s.AcInventNum}-{s.AcName}"
                })
                .ToList();
        }

        public IEnumerable<ValidationMessage> ValidateModel(FixedAsset fixedAsset)
        {
            // Messages come from ModelValidator. The inventory number is trimmed on the passed
            // model itself, so the caller sees the trimmed value.
            ModelValidator validator = new ModelValidator(fixedAsset);
            fixedAsset.InventNum = fixedAsset.InventNum?.Trim();
            return validator.ValidationMessages;
        }
        
        /// <summary>
        /// Loads every inventory number and keeps the largest that parses as an int; non-numeric
        /// ones are ignored. With "0007", "A12" and "0010" the maximum is 10, giving "0011". With
        /// no numeric numbers the result is "0001". The "0000" format pads to four digits but does
        /// not shorten longer values, so 12345 yields "12346".
        /// </summary>
        private string GetInventNumber()
        {
            List<string> inventNums = DbEntitySet.Select(q => q.AcInventNum).ToList();
            int maxInventNum = 0;
            foreach (string inventNum in inventNums)
            {
                if (int.TryParse(inventNum, out int inventNumAsInt) && inventNumAsInt > maxInventNum)
                {
                    maxInventNum = inventNumAsInt;
                }
            }
            return (maxInventNum + 1).ToString("0000");
        }

        /// <summary>
        /// Maps model fields onto the entity. Type is forced to "O", Active becomes "T" or "F",
        /// names and registration are trimmed, and dates keep only the date part. Subtypes "C" and
        /// "D" set the company-car flag to "T" and keep a non-empty registration. Any other subtype
        /// sets the flag to null and the registration to an empty string.
        /// </summary>
        private void Update(THeFa tHeFa, FixedAsset fixedAsset, int userId)
        {
            tHeFa.AcActive = fixedAsset.Active ? "T" : "F";
            // A null set becomes an empty string rather than null.
            tHeFa.AcSetOf = fixedAsset.SetOf ?? string.Empty;
            tHeFa.AcType = "O";
            tHeFa.AcCompanyCar = fixedAsset.TypeSpec == "C" || fixedAsset.TypeSpec == "D" ? "T" : null;
            tHeFa.AcTypeSpec = fixedAsset.TypeSpec;
            tHeFa.AnQty = fixedAsset.Quantity;
            tHeFa.AcName = fixedAsset.Name?.Trim();
            tHeFa.AnAmountAcq = fixedAsset.AmountAcq;
            tHeFa.AcCarRegNo = (fixedAsset.TypeSpec == "C" || fixedAsset.TypeSpec == "D") && !string.IsNullOrEmpty(fixedAsset.CarRegNo) ? fixedAsset.CarRegNo?.Trim() : string.Empty;
            tHeFa.AdDateOfAcq = fixedAsset.DateOfAcq?.Date;
            tHeFa.AdDateOfActivat = fixedAsset.DateOfActivation?.Date;
            tHeFa.AdTimeChg = DateTime.Now;
            tHeFa.AnUserChg = userId;
        }
    }
}
