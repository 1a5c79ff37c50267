/*
 * Product edit data plus the tax group, category, type and measurement unit dropdown lists that
 * the create view binds to.
 */
namespace LanreVex.BackOffice.Models
{
    using LanreVex.Contracts.DataContracts;
    using System.Web.Mvc;
    using WebApi.Contracts;

    public class ProductCreateViewModel
    {
        public ProductEditData ProductEditData { get; set; }
        public SelectList TaxGroups { get; set; }
        public SelectList Categories { get; set; }
        public SelectList Types { get; set; }
        public SelectList MeasurementUnits { get; set; }
    }
}
