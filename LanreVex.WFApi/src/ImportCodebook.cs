/*
 * Base row for codebook imports; every subclass inherits AcMarked.
 */
namespace LanreVex.WFApi.Contracts
{
    public class ImportCodebook
    {
        public string AcMarked { get; set; }
    }
}
