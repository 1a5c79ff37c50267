using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    /// <summary>A work place's cash entry with its operation, delivery type and time as text.</summary>
    public class PaFiscalWorkPlaceCashModel : PaFiscalWorkPlaceCash
    {
        public string AcOperationText { get; set; }
        public string AcSubseqDelivTypeText { get; set; }
        public string AdDateTimeText { get; set; }
    }
}
