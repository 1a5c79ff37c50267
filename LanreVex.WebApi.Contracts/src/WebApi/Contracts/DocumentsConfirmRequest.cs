/*
 * Lists string ids to confirm; the list is null unless assigned.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class DocumentsConfirmRequest
    {
        public List<string> Ids { get; set; }
    }
}
