/*
 * Reads and maintains tax rows keyed by VAT code. Its list, paged, typeahead and single-row
 * queries skip rows lacking a VAT code. Create and Update only stage changes in the context,
 * whereas Delete saves at once. The fiscal-code update and the multiple-rate check run raw SQL on
 * the context's own connection and open it when needed.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using System.Data;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Managers
{
    public class TaxManager :BaseManager<THeSetTax>, ITaxManager
    {
        public TaxManager(PantheonDbContext context) : base(context) { }

        IQueryable<THeSetTax> ITaxManager.Get(bool showAll)
        {
            // Returns only active ("T") rows, ordered by VAT code.
            return DbEntitySet.Where(x => x.AcActive == "T" && !string.IsNullOrEmpty(x.AcVatcode)).OrderBy(o => o.AcVatcode);
        }

        PagedResult<THeSetTax> ITaxManager.Get(TaxesListRequest data)
        {
            // Taxes is a comma-separated list of VAT codes: "A,B" gives two codes, each compared
            // by exact equality. An empty value turns this condition off.
            var taxesFilterList = !string.IsNullOrEmpty(data.Taxes) ? data.Taxes.Split(",").ToList() : new List<string>();

            var all = DbEntitySet.Filter(data)
                .Where(x => !string.IsNullOrEmpty(x.AcVatcode)
                            && (!string.IsNullOrEmpty(data.Status) ? x.AcActive == data.Status : true)
                            && (!string.IsNullOrEmpty(data.Keywords) ? x.AcName.StartsWith(data.Keywords) || x.AcVatcode.StartsWith(data.Keywords) : true)
                            && (taxesFilterList.Count > 0 ? taxesFilterList.Any(t => t == x.AcVatcode) : true)
                            ).Sort(data);

            // TotalItems is counted on the sorted, filtered query before Paginate, so it holds the
            // full match count, not the page size.
            var result = new PagedResult<THeSetTax>
            {
                TotalItems = all.Count(),
                Items = all.Paginate(data)
            };

            return result;
        }

        IQueryable<THeSetTax> ITaxManager.GetFiltered(string search)
        {
            // Matches a prefix of name or VAT code, sorts by name and caps the result at the
            // typeahead maximum.
            return DbEntitySet
                .Where(x => !string.IsNullOrEmpty(x.AcVatcode)
                            && (x.AcName.StartsWith(search) || x.AcVatcode.StartsWith(search))).OrderBy(o => o.AcName)
                .Take(Helpers.TypeaheadHelper.MaxFilterTake);
        }

        THeSetTax ITaxManager.GetById(string id)
        {
            return DbEntitySet.FirstOrDefault(x => x.AcVatcode == id);
        }

        THeSetTax ITaxManager.Create(THeSetTax tax)
        {
            // Only tracks the new entity and returns it; nothing is saved here.
            return DbEntitySet.Add(tax).Entity;
        }

        void ITaxManager.Update(THeSetTax tax, int userId)
        {
            tax.AdTimeChg = System.DateTime.Now;
            tax.AnUserChg = userId;

            // Update marks every property as modified; excluding AnQid keeps that column out of
            // the generated UPDATE.
            DbEntitySet.Update(tax).Property(x => x.AnQid).IsModified = false; // due to identity_insert error
        }

        void ITaxManager.UpdateFiscalCode(string fiscalCode, string vatCode)
        {
            // Reads the row without tracking. The SQL runs only when the stored fiscal code
            // differs, so an unchanged value causes no write. The raw UPDATE bypasses the change
            // tracker, so tracked copies of this row in the context keep the old value.
            var tax = DbEntitySet.AsNoTracking().FirstOrDefault(x => x.AcVatcode == vatCode);
            if (tax != null && tax.AcFiscalCode != fiscalCode)
            {
                using (var command = Context.Database.GetDbConnection().CreateCommand())
                {
                    command.CommandText = @"update tHE_SetTax set acFiscalCode = @fiscalCode where acVATCode = @vatCode";
                    var fiscalCodeParameter = command.CreateParameter();
                    fiscalCodeParameter.ParameterName = "@fiscalCode";
                    // A null fiscal code is written as an empty string.
                    fiscalCodeParameter.Value = fiscalCode ?? string.Empty;
                    command.Parameters.Add(fiscalCodeParameter);
                    var vatCodeParameter = command.CreateParameter();
                    vatCodeParameter.ParameterName = "@vatCode";
                    vatCodeParameter.Value = vatCode ?? string.Empty;
                    command.Parameters.Add(vatCodeParameter);
                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }
                    command.ExecuteScalar();
                }
            }
        }

        public bool CheckTaxForMultipleTaxRate()
        {
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                // The inner query keeps one row per distinct pair of rate and non-empty rate type;
                // the outer grouping yields 1 for each rate with more than one type. If rate 22 is
                // stored under types A and B, the scalar is 1 and the method returns true.
                // ExecuteScalar gives null when no rate qualifies, which ends in false.
                command.CommandText = "select 1 from (select anVat, acTypeOfVatRate from tHE_SetTax where IsNull(acTypeOfVatRate,'') <> '' group by anVat, acTypeOfVatRate) a group by a.anVat having count(*) > 1";
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                var result = command.ExecuteScalar();
                if (result != null)
                {
                    return result.ToString() == "1";
                }
            }
            return false;
        }

        public bool Delete(string id)
        {
            // Returns true whether or not the VAT code existed.
            var tax = DbEntitySet.FirstOrDefault(s => s.AcVatcode == id);
            if (tax != null)
            {
                DbEntitySet.Remove(tax);
                Context.SaveChanges();
            }

            return true;
        }
    }
}
