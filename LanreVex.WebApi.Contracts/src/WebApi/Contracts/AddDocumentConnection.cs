/*
 * Plain carrier of an integer document id, a key string and a form name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AddDocumentConnection
    {
        public int DocumentQid { get; set; }

        public string AcKey { get; set; }

        public string FormName { get; set; }
    }
}
