/*
 * Sync tax data plus the tax group combo data and the tax group and tax dropdown lists that the
 * create view binds to.
 */
using LanreVex.Contracts.DataContracts;
using System.Collections.Generic;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
    public class SyncTaxCreateViewModel
    {
        public SyncTaxData SyncTaxData { get; set; }
        public IEnumerable<SyncTaxGroupComboData> TaxGroupComboData { get; set; }
        public SelectList TaxGroup { get; set; }
        public SelectList Tax { get; set; }
    }
}
