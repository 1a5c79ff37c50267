/*
 * Wraps the integer ids to delete; the list is null unless assigned.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class DeleteDocuments
    {
        public List<int> DocumentIds { get; set; }
    }
}
