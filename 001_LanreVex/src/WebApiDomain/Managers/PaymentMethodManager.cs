using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// PaymentMethodManager class for PaymentMethod entity manipulation.
    /// </summary>
    public class PaymentMethodManager : BaseManager<VHeSetPayMet>, IPaymentMethodManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentMethodManager"/> class.
        /// </summary>
        /// <param name="context">The context for work with database.</param>
        public PaymentMethodManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Gets the specified list of payment methods based on provided paging and filter criteria.
        /// </summary>
        /// <param name="data">The request and filter parameters.</param>
        /// <returns>Returns paged result of payment methods based on provided paging and filter criteria.</returns>
        PagedResult<VHeSetPayMet> IPaymentMethodManager.Get(PagedRequest data)
        {
            // Only the "G" and "N" sets are listed; keywords match as a prefix of name, code or
            // set.
            IQueryable<VHeSetPayMet> query = DbEntitySet
                .Filter(data)
                .Where(x => (x.AcSetOf == "G" || x.AcSetOf == "N") && (!string.IsNullOrEmpty(data.Keywords) ? x.AcName.StartsWith(data.Keywords) || x.AcPayMethod.StartsWith(data.Keywords) || x.AcSetOf.StartsWith(data.Keywords) : true))
                .Sort(data);

            // The count is taken before paging, so TotalItems covers every matching row.
            return new PagedResult<VHeSetPayMet>
            {
                TotalItems = query.Count(),
                Items = query
                    .Paginate(data)
            };
        }
        
        IQueryable<VHeSetPayMet> IPaymentMethodManager.GetFiltered(string search, bool checkFiscalization,
            SELTATIX.Contracts.Enums.Localization.Code localization, string docType = null)
        {
            // An empty docType skips the lookup, so the unrestricted branch below is taken.
            var docTypeData = !string.IsNullOrEmpty(docType)
                ? Context.TPaSetDocType.SingleOrDefault(x => x.AcDocType == docType)
                : null;

            // With no document type the group type passed is null; the list is only consulted for
            // the ME localization when fiscalization is checked.
            List<string> allowedTypes = FiscalGroupMnType.GetGroupTypesByDocType(docTypeData?.AcType);    

            // If there are allowed payment methods or docTypeType is not set, just return payment methods
            // withot filtering. Otherwise return only item that are include to paymetMethod for document.
            if (docTypeData is null || docTypeData.AcAllPaymet == "T")
            {
                // When fiscalization is checked, ME matches on the Montenegrin fiscal group
                // against the allowed list, and every other localization only needs a non-empty
                // fiscal group.
                return DbEntitySet
                    .Where(x => x.AcActive == "T" && !string.IsNullOrEmpty(x.AcPayMethod) && (checkFiscalization
                                    ? localization == SELTATIX.Contracts.Enums.Localization.Code.ME
                                        ? allowedTypes.Contains(x.AcFiscalGroupMn)
                                        : !string.IsNullOrEmpty(x.AcFiscalGroup)
                                        : true) 
                                    && (string.IsNullOrEmpty(search) || x.AcName.StartsWith(search)))
                    .OrderBy(o => o.AcPayMethod);
            }
            else
            {
                // The included list is semicolon separated, e.g. "G;K" gives two codes; an empty
                // list leaves every active method allowed even though AcAllPaymet is not "T".
                var includedPayment = !string.IsNullOrEmpty(docTypeData.AcIncludedPaymet)
                    ? docTypeData.AcIncludedPaymet.Split(";")
                    : null; 

                // Same filter as the unrestricted branch, plus an exact, case-sensitive match
                // against the included codes.
                return DbEntitySet
                    .Where(x => x.AcActive == "T" && !string.IsNullOrEmpty(x.AcPayMethod) 
                                    && (includedPayment != null ? includedPayment.Any(a => a.Equals(x.AcPayMethod)) : true)
                                    && (checkFiscalization
                                    ? localization == SELTATIX.Contracts.Enums.Localization.Code.ME
                                        ? allowedTypes.Contains(x.AcFiscalGroupMn)
                                        : !string.IsNullOrEmpty(x.AcFiscalGroup)
                                        : true) 
                                    && (string.IsNullOrEmpty(search) || x.AcName.StartsWith(search)))
                    .OrderBy(o => o.AcPayMethod);
            }
        }

        VHeSetPayMet IPaymentMethodManager.GetById(string acPayMethod)
        {
            return DbEntitySet.SingleOrDefault(x => x.AcPayMethod == acPayMethod);
        }

        void IPaymentMethodManager.Update(VHeSetPayMet payMethod, int currectUser)
        {
            // Change time is local server time here.
            payMethod.AdTimeChg = DateTime.Now;
            payMethod.AnUserChg = currectUser;
            // Update marks every property as modified, so all values on the passed object are
            // written when the context saves.
            DbEntitySet.Update(payMethod);
        }

        /// <summary>
        /// Gets the list of PaymentMethods.
        /// </summary>
        /// <returns>Returns IQueryable list of PaymentMethods.</returns>
        public IQueryable<VHeSetPayMet> Get(string setOf, string paymentType, string fiscalGroup)
        {
            // Only active methods are returned; an empty argument disables its filter.
            IQueryable<VHeSetPayMet> data = DbEntitySet;

            // Filters..
            data = data.Where(q =>
                (q.AcActive == "T")
                && (string.IsNullOrEmpty(setOf) || q.AcSetOf == setOf)
                && (string.IsNullOrEmpty(paymentType) || q.AcPaymentType == paymentType)
                && (string.IsNullOrEmpty(fiscalGroup) || q.AcFiscalGroup == fiscalGroup)
            );

            return data;
        }

        VHeSetPayMet IPaymentMethodManager.Create(VHeSetPayMet payMethod)
        {
            // The row is only tracked here; it is written when the context is saved.
            return DbEntitySet.Add(payMethod).Entity;
        }

        /// <summary>
        /// Deletes.
        /// </summary>
        /// <param name="id">PaymentMethod id.</param>
        /// <returns>Returns bool is deletion successful or not.</returns>
        public bool Delete(string id)
        {
            // Saves immediately, unlike Create and Update; a missing id still returns true.
            VHeSetPayMet payment = DbEntitySet.FirstOrDefault(s => s.AcPayMethod == id);
            if (payment != null)
            {
                DbEntitySet.Remove(payment);
                Context.SaveChanges();
            }

            return true;
        }
    }   
}
