/*
 * Declares read access to VHeSetSubj subject records: paged and filtered listing, lookup by id or
 * bank code, and neighbour navigation by key. It also offers narrower IQueryable sets for
 * warehouses, buyers, suppliers, departments, municipalities and banks, and checks that return
 * strings or flags for VAT matches, usage, PDF info, lump periods and retail sale.
 */
using System.Linq;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISubjectManager
    {
        IQueryable<VHeSetSubj> Get();
        PagedResult<VHeSetSubj> Get(PagedRequest data);
        IQueryable<VHeSetSubj> GetFiltered(string search);

        VHeSetSubj GetById(string id);

        string GetNeighbour(string acKey, bool isPrevious);
        /// <summary>
        /// Both VAT methods take a subjectToIgnore id next to the VAT value; CheckIfVATExists
        /// returns only a flag, while GetSubjectWithVAT returns the matching subject.
        /// </summary>
        bool CheckIfVATExists(string VATToCheck, string subjectToIgnore);
        VHeSetSubj GetSubjectWithVAT(string VATToCheck, string subjectToIgnore);
        IQueryable<VHeSetSubj> GetWarehouses(bool stockManageOnly);
        IQueryable<VHeSetSubj> GetFilteredBuyers(string search, string limitToSubjectId = null);
        IQueryable<VHeSetSubj> GetDistanceSubjectFiltered(string search);
        IQueryable<VHeSetSubj> GetFilteredSuppliers(string search);
        IQueryable<VHeSetSubj> GetDepartments();
        IQueryable<VHeSetSubj> GetFilteredMunicipalities(string search);
        IQueryable<VHeSetSubj> GetFilteredBanks(string search);
        IQueryable<VHeSetSubj> SearchSubjectsLookupItems(
            string searchTerm,
            string filterBy
        );

        PaCheckSubjectUsage CheckSubjectUsage(PaCheckSubjectUsage subject);
        VHeSetSubj GetBankByCode(string code);
        string GetSubjectPdfInfo(SubjectPdfInfo subject);
        IQueryable<VHeSetSubj> GetBanks();

        string FillSubjLumpField(
            string subject);

        string CheckSubjLumpPeriods(
            CheckSubjLumpPeriodsRequest subject);

        bool IsRetailSale(string subj);
    }
}
