/*
 * Declares the client contract for an item's part-list tree: reading the tree by ident, adding and
 * updating parts, copying a part list, deleting it whole or by position, and printing it.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiTheSetProdStClient
    {
        Task<List<ProdStTree>> GetAsync(string token, string ident);
        Task<ProdStTree> AddPartAsync(string token, ProdStTree data);
        Task<ProdStTree> UpdatePartAsync(string token, ProdStTree data);
        Task<bool> CopyPartList(string token, CopyPartListRequest data);
        Task<bool> DeleteAsync(string token, string ident);
        Task<bool> DeletePositionAsync(string token, InvoiceItemRemoveData data);
        Task<PaasPrintingErrorResponse> Print(string token, PartListPrintRequest data);
    }
}
