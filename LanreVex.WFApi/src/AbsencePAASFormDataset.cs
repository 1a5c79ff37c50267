/*
 * Row type for the AbsencePAASForm dataset list, holding one string, acSelected.
 */
namespace LanreVex.WFApi.Contracts
{
    public class AbsencePAASFormDataset
    {
        public string acSelected { get; set; }
    }
}
