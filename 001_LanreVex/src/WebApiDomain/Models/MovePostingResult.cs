/*
 * Pairs a Guid Uid with the AcKey and AcIdent it refers to and an AcError text.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class MovePostingResult
    {
        public Guid Uid { get; set; }
        public string AcKey { get; set; }
        public string AcIdent { get; set; }
        public string AcError { get; set; }
    }
}
