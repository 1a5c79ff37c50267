/*
 * Collects what the subject create and edit page needs: the subject data, countries, approvals,
 * e-commerce parameters and web shops, institutions, plus page flags and text such as the title,
 * keywords, report tree and a Google API key.
 */
using LanreVex.Contracts.DataContracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    using WebApi.Contracts;

    public class SubjectCreateViewModel
    {
        public string SubjectId { get; set; }

        public SubjectEditData SubjectEditData { get; set; }
        public List<CountryDropdownViewModel> Countries { get; set; }

        public List<SubjectSetApprovalModel> SubjectApprovals { get; set; }

        public List<ECommerceParam> ECommerceParams { get; set; }

        public List<ECommerceWebShop> ECommerceWebShops { get; set; }

        public SubjectInstitution Institutions { get; set; }

        /// <summary>
        /// Boolean is the same type as bool, so this flag defaults to false.
        /// </summary>
        public Boolean FiscalNumberVisible { get; set; }

        public int? AjpesSearchMaxResults { get; set; }
        
        public string ForCountry { get; set; }
        public bool IsEdit { get; set; }
        public bool ShowError { get; set; }
        public string ErrorType { get; set; }
        /// <summary>
        /// The three price fields are strings, so any parsing or formatting happens outside this
        /// model.
        /// </summary>
        public string Price1 { get; set; }
        public string Price2 { get; set; }
        public string Price3 { get; set; }


        public string Type { get; set; }
        public string Title { get; set; }
        public string Keywords { get; set; }
        public List<ReportTreeViewModel> ReportTree { get; set; }
        public string GoogleApiKey { get; set; }
        public bool IsTravelOrder { get; set; }
    }
}
