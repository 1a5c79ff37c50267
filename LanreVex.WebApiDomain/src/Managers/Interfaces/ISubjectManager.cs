/*
 * Contract for VHeSetSubj records: queries for subjects, warehouses, buyers, suppliers,
 * departments, municipalities and banks, lookups by id, code or node, VAT duplicate checks, usage
 * and lump-period checks, and neighbour lookup by key.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISubjectManager
    {
        IQueryable<VHeSetSubj> Get();
        /// <summary>
        /// This overload returns a PagedResult, while the parameterless Get returns an IQueryable.
        /// </summary>
        PagedResult<VHeSetSubj> Get(PagedRequest data);
        IQueryable<VHeSetSubj> GetFiltered(string search);
        VHeSetSubj GetById(string id);
        IEnumerable<VHeSetSubj> GetByIds(IEnumerable<string> ids);
        string GetNeighbour(string acKey, bool isPrevious);
        /// <summary>
        /// Both VAT calls take the VAT value and a subject id to ignore; one answers with a bool,
        /// the other with the matching VHeSetSubj.
        /// </summary>
        bool CheckIfVATExists(string VATToCheck, string subjectToIgnore);
        VHeSetSubj GetSubjectWithVAT(string VATToCheck, string subjectToIgnore);
        IQueryable<VHeSetSubj> GetWarehouses(bool stockManageOnly, string searchTerm = "");
        IQueryable<VHeSetSubj> GetSeparSalePriceWarehouses();
        /// <summary>
        /// limitToSubjectId is optional and defaults to null.
        /// </summary>
        IQueryable<VHeSetSubj> GetFilteredBuyers(string search, string limitToSubjectId = null);
        IQueryable<VHeSetSubj> GetDistanceSubjectFiltered(string search);
        IQueryable<VHeSetSubj> GetFilteredSuppliers(string search);
        IQueryable<VHeSetSubj> GetDepartments();
        IQueryable<VHeSetSubj> GetFilteredMunicipalities(string search);
        IQueryable<VHeSetSubj> GetFilteredBanks(string search);
        IQueryable<VHeSetSubj> SearchSubjectsLookupItems(string searchTerm, string filterBy);
        PaCheckSubjectUsage CheckSubjectUsage(PaCheckSubjectUsage subject);
        VHeSetSubj GetBankByCode(string code);
        string GetSubjectPdfInfo(SubjectPdfInfo subject);
        IQueryable<VHeSetSubj> GetBanks();
        string FillSubjLumpField(string subject);
        string CheckSubjLumpPeriods(CheckSubjLumpPeriodsRequest subject);
        bool IsRetailSale(string subj);
        IQueryable<VHeSetSubj> FindPrimarySuppliers(string search);
        IQueryable<VHeSetSubj> FindSuppliers(string search);
        VHeSetSubj GetForAddress(string node);
    }
}
