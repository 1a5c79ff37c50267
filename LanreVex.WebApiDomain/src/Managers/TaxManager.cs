/*
 * Manages tax rows keyed by VAT code. Query methods return IQueryable for plain lists,
 * request-driven grids and typeahead, and always exclude rows with an empty VAT code. Create and
 * Update only stage changes in the context and leave saving to the caller, while Delete saves at
 * once. The fiscal code update and the multiple-rate check run raw ADO.NET commands on the
 * context's own connection.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace LanreVex.WebApiDomain.Managers
{
    public class TaxManager : BaseManager<THeSetTax>, ITaxManager
    {
        public TaxManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<THeSetTax> ITaxManager.Get(bool showAll, string search)
        {
            return DbEntitySet
                .Where(x => (x.AcVatcode.StartsWith(search) || string.IsNullOrEmpty(search)) && x.AcActive == "T" && !string.IsNullOrEmpty(x.AcVatcode))
                .OrderBy(o => o.AcVatcode);
        }

        IQueryable<THeSetTax> ITaxManager.Get(TaxesListRequest data)
        {
            // Taxes holds comma-separated VAT codes, so "A,B" becomes ["A","B"]; an empty list
            // turns this filter off.
            List<string> taxesFilterList = !string.IsNullOrEmpty(data.Taxes) ? data.Taxes.Split(",").ToList() : [];
            return DbEntitySet
                .Filter(data)
                .Where(x => !string.IsNullOrEmpty(x.AcVatcode) &&
                            (!string.IsNullOrEmpty(data.Status) ? x.AcActive == data.Status : true) &&
                            (!string.IsNullOrEmpty(data.Keywords) ? x.AcName.StartsWith(data.Keywords) || x.AcVatcode.StartsWith(data.Keywords) : true) &&
                            (taxesFilterList.Count > 0 ? taxesFilterList.Any(t => t == x.AcVatcode) : true))
                .Sort(data);
        }

        IQueryable<THeSetTax> ITaxManager.GetFiltered(string search)
        {
            return DbEntitySet
                .Where(x => !string.IsNullOrEmpty(x.AcVatcode) &&
                            (x.AcName.StartsWith(search) ||
                            x.AcVatcode.StartsWith(search)))
                .OrderBy(o => o.AcName)
                .Take(TypeaheadHelper.MaxFilterTake);
        }

        THeSetTax ITaxManager.GetById(string id)
        {
            return DbEntitySet.FirstOrDefault(x => x.AcVatcode == id);
        }

        THeSetTax ITaxManager.Create(THeSetTax tax)
        {
            // The entity is only added to the context and is stored when the caller saves.
            return DbEntitySet.Add(tax).Entity;
        }

        void ITaxManager.Update(THeSetTax tax, int userId)
        {
            tax.AdTimeChg = DateTime.Now;
            tax.AnUserChg = userId;

            // Update marks every property as modified, and then AnQid is excluded so the key
            // column is not written.
            DbEntitySet.Update(tax).Property(x => x.AnQid).IsModified = false;
        }

        /// <summary>
        /// used to update the Fiscal Code using SQL statement, because EF can not update IsNotSerialize properties
        /// </summary>
        /// <param name="fiscalCode"></param>
        /// <param name="vatCode"></param>
        void ITaxManager.UpdateFiscalCode(string fiscalCode, string vatCode)
        {
            // The current value is read without tracking, so the command runs only when the row
            // exists and its fiscal code differs.
            var taxToUpdate = (from st in DbEntitySet.AsNoTracking() where st.AcVatcode == vatCode select st).FirstOrDefault();

            if (taxToUpdate != null && taxToUpdate.AcFiscalCode != fiscalCode)
            {
                using (System.Data.Common.DbCommand command = Context.Database.GetDbConnection().CreateCommand())
                {
                    command.CommandText = "update tHE_SetTax set acFiscalCode = @fiscalCode where acVATCode = @vatCode";

                    var fiscalCodeParameter = command.CreateParameter();
                    fiscalCodeParameter.ParameterName = "@fiscalCode";
                    // A null fiscal code is stored as an empty string.
                    fiscalCodeParameter.Value = fiscalCode ?? string.Empty;
                    command.Parameters.Add(fiscalCodeParameter);

                    var vatCodeParameter = command.CreateParameter();
                    vatCodeParameter.ParameterName = "@vatCode";
                    vatCodeParameter.Value = vatCode ?? string.Empty;
                    command.Parameters.Add(vatCodeParameter);

                    // The connection belongs to the context, so it is opened only if closed and is
                    // not closed here.
                    if (command.Connection.State != ConnectionState.Open)
                        command.Connection.Open();

                    command.ExecuteScalar();
                }
            }
        }

        public bool CheckTaxForMultipleTaxRate() 
        {
            using (System.Data.Common.DbCommand command = Context.Database.GetDbConnection().CreateCommand())
            {
                // Returns 1 when some VAT rate has more than one distinct non-empty rate type; for
                // example, rate 22 with types "A" and "B" gives a row.
                command.CommandText = $"select 1 from (select anVat, acTypeOfVatRate from tHE_SetTax where IsNull(acTypeOfVatRate,'') <> '' group by anVat, acTypeOfVatRate) a group by a.anVat having count(*) > 1";

                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                var result = command.ExecuteScalar();
                // No matching row gives null, which falls through to false.
                if (result != null)
                    return result.ToString() == "1";
            }

            return false;
        }

        public bool Delete(string id)
        {
            var taxDetailItem = DbEntitySet.FirstOrDefault(s => s.AcVatcode == id);

            if (taxDetailItem != null)
            {
                DbEntitySet.Remove(taxDetailItem);
                // SaveChanges also commits any other changes pending in the same context.
                Context.SaveChanges();
            }

            // Returns true whether or not a row with that code existed.
            return true;
        }
    }
}
