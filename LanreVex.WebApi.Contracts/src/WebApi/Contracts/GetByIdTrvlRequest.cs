/*
 * Request for fetching a travel-related record by a string Id together with a DocType.
 */
using LanreVex.WebApi.Contracts.Const;
using System.ComponentModel.DataAnnotations;
using System.Web;
namespace LanreVex.WebApi.Contracts
{
    public class GetByIdTrvlRequest
    {
        public string Id { get; set; }
        public string DocType { get; set; }
    }
}
