/*
 * Stores and queries fixed-asset rows through the entity set inherited from BaseManager, mapping
 * the FixedAsset model onto entity columns and back. Add and the public Update both copy fields
 * through the private Update overload, so every write forces AcType to "O" and stamps the change
 * user and time. Add also assigns the next numeric inventory number and the insert stamps. Add and
 * Update only stage changes in the context, so the caller must save, whereas Delete saves itself.
 * Searches either filter the entity set directly or run an SQL resource script and filter its rows
 * in memory, then map them with ToFaResponseModels.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApiLibs.Validations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeFaManager : BaseManager<THeFa>, ITHeFaManager
    {
        public THeFaManager(PantheonDbContext context)
            : base(context)
        {
        }

        public IQueryable<THeFa> Get()
        {
            return DbEntitySet;
        }

        public THeFa Add(FixedAsset fixedAsset, int userId)
        {
            // The new row's AcTypeSpec starts empty but is overwritten by the Update call below
            // with the model's TypeSpec.
            var tHeFa = new THeFa()
            {
                AcInventNum = GetInventNumber(),

                AnUserIns = userId,
                AdTimeIns = DateTime.Now,
                AcInsertedFrom = "W",
                AcTypeSpec = string.Empty
            };

            // Copies the model fields before the entity is tracked, so the staged insert already
            // carries all values.
            Update(tHeFa, fixedAsset, userId);

            // Only stages the insert; nothing is written until the caller saves the context.
            DbEntitySet.Add(tHeFa);

            return tHeFa;
        }

        public THeFa Update(FixedAsset fixedAsset, int userId)
        {
            // If no asset has this number, nothing is updated and null is returned.
            var tHeFa = DbEntitySet.FirstOrDefault(q => q.AcInventNum == fixedAsset.InventNum);
            if (tHeFa == null)
            {
                return null;
            }

            Update(tHeFa, fixedAsset, userId);

            // Marks the tracked entity as modified without saving.
            DbEntitySet.Update(tHeFa);

            return tHeFa;
        }



        public IEnumerable<THeFa> GetFixedAssets()
        {
            // Only rows with a non-empty inventory number, AcType "O" and AcTypeSpec "W" are
            // returned, and the query stays deferred.
            return DbEntitySet.Where(q => !string.IsNullOrEmpty(q.AcInventNum) && q.AcType == "O" && q.AcTypeSpec == "W");
        }

        public FixedAsset GetFixedAsset(string inventNumber)
        {
            // Maps matching rows to response models and returns the first, or null when the number
            // is unknown.
            return DbEntitySet.Where(q => q.AcInventNum == inventNumber).ToFaResponseModels().FirstOrDefault();
        }

        public bool Delete(string id)
        {
            var entity = DbEntitySet.FirstOrDefault(s => s.AcInventNum == id);
            if (entity != null)
            {
                DbEntitySet.Remove(entity);
                // Unlike Add and Update, this saves immediately.
                Context.SaveChanges();
            }

            // Returns true whether or not a row with that number existed.
            return true;
        }

        public static readonly int ActiveOnly = 2;
        public static readonly int ActiveAndInactive = 1;
        public static readonly int InactiveOnly = 3;

        public PagedResult<FixedAsset> GetFixedAssets(FixedAssetSearchModel search)
        {
            // An empty result disables the quantity and amount matches below.
            var keywordsNumber = search.Keywords.ToNumberFormat();
            var script = SqlResourceHelper.GetResourceContent("FixedAsset.GetFixedAssets");

            // The seven location-type flags are passed to the script as parameters. The subtype
            // and status filters apply only when set, so empty values match every row.
            var result = SpCall.WithContext(Context)
                .WithSql(script)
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
                {
                    // The keyword filter runs in memory after ToList. Inventory numbers and
                    // formatted dates must start with the keywords, while name, subtype name and
                    // car registration only need to contain them, all ignoring case. For example,
                    // keywords "01.0" with date format "dd.MM.yyyy" match an acquisition date of 1
                    // March 2020, which is shown as "01.03.2020".
                    if (string.IsNullOrEmpty(search.Keywords)) return true;

                    return (
                            (!string.IsNullOrEmpty(q.AcInventNum) && q.AcInventNum.StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase))
                            || (!string.IsNullOrEmpty(q.AcName) && q.AcName.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase))
                            || (!string.IsNullOrEmpty(q.AcTypeSpecName) && q.AcTypeSpecName.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase))
                            || (!string.IsNullOrEmpty(q.AcCarRegNo) && q.AcCarRegNo.Contains(search.Keywords, StringComparison.OrdinalIgnoreCase))
                            || (q.AdDateOfAcq != null && q.AdDateOfAcq.Value.ToString(search.LocDateFormat).StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase))
                            || (q.AdDateOfActivat != null && q.AdDateOfActivat.Value.ToString(search.LocDateFormat).StartsWith(search.Keywords, StringComparison.OrdinalIgnoreCase))
                            || (!string.IsNullOrEmpty(keywordsNumber) && q.AnQty.ToStringNumber().StartsWith(keywordsNumber))
                            || (!string.IsNullOrEmpty(keywordsNumber) && q.AnAmountAcq.ToStringNumber().StartsWith(keywordsNumber))
                        );
                })
                .AsQueryable()
                .ToFaResponseModels();

            // Items holds every match and TotalItems equals its count.
            return new PagedResult<FixedAsset>()
            {
                Items = result.ToList(),
                TotalItems = result.Count()
            };
        }

        public IEnumerable<LookupItemResponse> GetSubtypes()
        {
            // Returns the distinct AcTypeSpec values across all rows, with the same value used as
            // key and display name.
            return DbEntitySet
                .Select(q => new LookupItemResponse()
                {
                    Key = q.AcTypeSpec,
                    Name = q.AcTypeSpec
                })
                .Distinct()
                .ToList();
        }

        public IQueryable<THeFa> GetFixedAssetsLookup(string searchTerm = "")
        {
            // Matching is case-insensitive because both sides are lowered. An empty search term
            // returns every row that passes the same "O"/"W" filter as the parameterless
            // GetFixedAssets.
            return DbEntitySet.Where(q =>
                (string.IsNullOrEmpty(searchTerm)
                || q.AcInventNum.ToLower().Contains(searchTerm.ToLower())
                || q.AcName.ToLower().Contains(searchTerm.ToLower()))
                && !string.IsNullOrEmpty(q.AcInventNum)
                && q.AcType == "O"
                && q.AcTypeSpec == "W");
        }

        public IEnumerable<ValidationMessage> ValidateModel(FixedAsset fixedAsset)
        {
            var validationTrb = new ModelValidator(fixedAsset);

            // Trims the inventory number on the caller's model in place, after the validator has
            // been created.
            fixedAsset.InventNum = fixedAsset.InventNum?.Trim();

            return validationTrb.ValidationMessages;
        }

        /// <summary>
        /// Walks every stored inventory number, keeps the largest that parses as an integer and
        /// returns it plus one, padded to four digits. For example, "0007", "12" and "A1" give
        /// "0013"; no numeric values give "0001"; and a maximum of 9999 gives "10000".
        /// </summary>
        private string GetInventNumber()
        {
            // Loads all inventory numbers into memory so int.TryParse can run on each one.
            var inventNumberList = DbEntitySet.Select(q => q.AcInventNum).ToList();

            int result = 0;
            foreach (var inventNumber in inventNumberList)
            {
                if (int.TryParse(inventNumber, out int currentResult) && currentResult > result)
                {
                    result = currentResult;
                }
            }

            return (result + 1).ToString("0000");
        }

        /// <summary>
        /// Shared by Add and the public Update. It never saves and never touches the inventory
        /// number or the insert stamps.
        /// </summary>
        private void Update(THeFa tHeFa, FixedAsset fixedAsset, int userId)
        {
            // The boolean flag is stored as "T" or "F".
            tHeFa.AcActive = fixedAsset.Active ? "T" : "F";
            tHeFa.AcSetOf = fixedAsset.SetOf ?? string.Empty;

            tHeFa.AcType = "O";

            // Types "C" and "D" set the company-car flag to "T"; any other type sets it to null.
            tHeFa.AcCompanyCar = (fixedAsset.TypeSpec == "C" || fixedAsset.TypeSpec == "D") ? "T" : null;
            tHeFa.AcTypeSpec = fixedAsset.TypeSpec;
            tHeFa.AnQty = fixedAsset.Quantity;
            tHeFa.AcName = fixedAsset.Name?.Trim();
            tHeFa.AnAmountAcq = fixedAsset.AmountAcq;
            // The registration number is kept, trimmed, only for types "C" and "D" and only when
            // it is non-empty; otherwise an empty string is stored.
            tHeFa.AcCarRegNo = (fixedAsset.TypeSpec == "C" || fixedAsset.TypeSpec == "D") && !string.IsNullOrEmpty(fixedAsset.CarRegNo)  ? fixedAsset.CarRegNo?.Trim() : string.Empty;

            // The time of day is dropped from both dates, and a null date stays null.
            tHeFa.AdDateOfAcq = fixedAsset.DateOfAcq?.Date;
            tHeFa.AdDateOfActivat = fixedAsset.DateOfActivation?.Date;

            tHeFa.AdTimeChg = DateTime.Now;
            tHeFa.AnUserChg = userId;
        }

        public string GetNameByCarRegNo(string carRegNo)
        {
            // Returns the name of the first row with that registration number, or null when none
            // match.
            return DbEntitySet.Where(q => q.AcCarRegNo == carRegNo).Select(q => q.AcName).FirstOrDefault();
        }
    }
}
