/*
 * Wraps a FiscalizationStatusFilterModel that the constructor creates, so the page starts with the
 * current-year range and paging values 1 and 10.
 */
namespace LanreVex.BackOffice.Models
{
    public class FiscalizationStatusViewModel
    {
        public FiscalizationStatusViewModel()
        {
            FilterData = new FiscalizationStatusFilterModel();
        }

        public FiscalizationStatusFilterModel FilterData { get; set; }
    }
}
