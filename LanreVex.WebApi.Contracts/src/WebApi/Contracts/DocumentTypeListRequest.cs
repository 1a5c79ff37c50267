/*
 * Paged filter for document types by enum type, the closed and fiscalizable flags, and a list of
 * Granules; any null field is left unset.
 */
using LanreVex.WebApi.Contracts.Enums;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class DocumentTypeListRequest : PagedRequest
    {
        public DocTypeEnum? TypeOfDocument { get; set; }
        public bool? IncudeClosed { get; set; }
        public bool? CanFiscalize { get; set; }

        public List<string> Granules { get; set; }
    }
}
