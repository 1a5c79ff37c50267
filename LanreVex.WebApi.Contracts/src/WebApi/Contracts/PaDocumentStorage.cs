/*
 * Describes a document store: id, name, description and a flag for whether it allows file loading.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaDocumentStorage
    {
        public int Qid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool AllowsFileLoading { get; set; }
    }
}
