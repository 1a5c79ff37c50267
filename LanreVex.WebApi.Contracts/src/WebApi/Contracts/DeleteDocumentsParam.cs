/*
 * A batch of document ids together with a single IsDeleted flag shared by the whole list.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class DeleteDocumentsParam
    {
        public List<int> Ids { get; set; }
        public bool IsDeleted { get; set; }
    }
}
