/*
 * Queries and edits payment-method records held in one view-backed entity set. The paged listing
 * relies on the shared Filter and Sort extensions. The typeahead query narrows active methods by a
 * document type's payment settings and, optionally, by fiscal grouping that depends on the
 * localization code. Create and Update only track changes for the caller to save, while Delete
 * saves at once. A raw command reads a value for a fiscal group from a database table function.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Managers
{
    public class PaymentMethodManager : BaseManager<VHeSetPayMet>, IPaymentMethodManager
    {
        public PaymentMethodManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Filter runs before the restriction to set-of "G" or "N". Keywords match the start of the
        /// name, the method code or the set-of value, and Sort is applied last.
        /// </summary>
        IQueryable<VHeSetPayMet> IPaymentMethodManager.Get(PagedRequest data)
        {
            return DbEntitySet
                .Filter(data)
                .Where(x =>
                    (x.AcSetOf == "G" || x.AcSetOf == "N")
                    && (!string.IsNullOrEmpty(data.Keywords) ?
                        x.AcName.StartsWith(data.Keywords)
                        || x.AcPayMethod.StartsWith(data.Keywords)
                        || x.AcSetOf.StartsWith(data.Keywords)
                        : true)
                    )
                .Sort(data);
        }

        IQueryable<VHeSetPayMet> IPaymentMethodManager.GetFiltered(string search, bool checkFiscalization, Code localization, string docType = null)
        {
            // The document type is loaded only when docType is given. The result is null if no row
            // matches, and SingleOrDefault throws if several rows share the code.
            var documentType = string.IsNullOrEmpty(docType) ? null : Context.TPaSetDocType
                .Where(x => x.AcDocType == docType)
                .Select(x => new
                {
                    x.AcIncludedPaymet,
                    x.AcAllPaymet,
                    x.AcType
                }).SingleOrDefault();

            // When no document type was found, the helper is called with null.
            var allowedTypes = FiscalGroupMnType.GetGroupTypesByDocType(documentType?.AcType);
            // The included list is split on ";", so "G1;K2" gives ["G1", "K2"]. An empty or
            // missing list stays null, which then means no restriction.
            var includedPayment = (documentType != null && !string.IsNullOrEmpty(documentType.AcIncludedPaymet)) ? documentType.AcIncludedPaymet.Split(";") : null;

            // A method passes the document-type test if there is no document type, or AcAllPaymet
            // is "T", or the method's code is in the included list (or that list is null). With
            // checkFiscalization, localization code 5 requires AcFiscalGroupMn to be in
            // allowedTypes, while any other code only requires a non-empty AcFiscalGroup. Search
            // matches name prefixes only.
            return DbEntitySet
                .Where(x => 
                    x.AcActive == "T" 
                    && !string.IsNullOrEmpty(x.AcPayMethod)
                    && ((documentType != null && documentType.AcAllPaymet != "T" 
                            && (includedPayment != null ? includedPayment.Any(a => a.Equals(x.AcPayMethod)) : true)) 
                        || documentType == null || documentType.AcAllPaymet == "T")
                    && (checkFiscalization ? ((int)localization == 5 
                                    ? allowedTypes.Contains(x.AcFiscalGroupMn) : !string.IsNullOrEmpty(x.AcFiscalGroup)) : true)
                    && (string.IsNullOrEmpty(search) ? true : x.AcName.StartsWith(search))
                )
                .OrderBy(o => o.AcPayMethod);
        }

        /// <summary>
        /// Returns the whole set, with no active or code filter.
        /// </summary>
        IQueryable<VHeSetPayMet> IPaymentMethodManager.Get()
        {
            return DbEntitySet;
        }

        /// <summary>
        /// Stamps the change time in local time and the user, then marks the entity modified.
        /// Nothing is saved here.
        /// </summary>
        void IPaymentMethodManager.Update(VHeSetPayMet payMethod, int currectUser)
        {
            payMethod.AdTimeChg = DateTime.Now;
            payMethod.AnUserChg = currectUser;
            DbEntitySet.Update(payMethod);
        }

        /// <summary>
        /// Empty setOf or fiscalGroup drops that condition. The payment type must always be "G" or
        /// "K", and only active rows are returned.
        /// </summary>
        public IQueryable<VHeSetPayMet> Get(string setOf, string paymentType, string fiscalGroup)
        {
            var paymentTypes = new List<string>() { "G", "K" };
            return DbEntitySet
                .Where(q =>
                    q.AcActive == "T"
                    && (String.IsNullOrEmpty(setOf) || q.AcSetOf == setOf)
                    && paymentTypes.Contains(q.AcPaymentType)
                    && (String.IsNullOrEmpty(fiscalGroup) || q.AcFiscalGroup == fiscalGroup)
                );
        }

        VHeSetPayMet IPaymentMethodManager.Create(VHeSetPayMet payMethod)
        {
            // Add only begins tracking; the row is inserted when the caller saves the context.
            var createResult = DbEntitySet.Add(payMethod);
            return createResult.Entity;
        }

        /// <summary>
        /// Saves immediately when the code is found, and returns true whether or not a row existed.
        /// </summary>
        public bool Delete(string id)
        {
            var payMethod = DbEntitySet.FirstOrDefault(s => s.AcPayMethod == id);
            if (payMethod != null)
            {
                DbEntitySet.Remove(payMethod);
                Context.SaveChanges();
            }
            return true;
        }

        /// <summary>
        /// A null fiscal group is sent as an empty string. The context's connection is opened if it
        /// is not already open. With no rows the result stays empty, and with several rows the last
        /// row's acValue is kept.
        /// </summary>
        public string GetFiscalGroupCyrillic(string fiscalGroup)
        {
            string result = string.Empty;
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "select * from fHE_FiscalGroup_RS_ITF(@fiscalGroup)";
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@fiscalGroup";
                parameter.Value = fiscalGroup ?? string.Empty;
                command.Parameters.Add(parameter);

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (var dbDataReader = command.ExecuteReader())
                {
                    if (dbDataReader.HasRows)
                    {
                        while (dbDataReader.Read())
                        {
                            result  = dbDataReader.GetString(dbDataReader.GetOrdinal("acValue"));
                        }
                    }
                }

                return result;
            }
        }
    }
}
