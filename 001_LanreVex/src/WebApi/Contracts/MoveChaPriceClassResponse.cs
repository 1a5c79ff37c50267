/*
 * Response listing MoveChaPriceClassIdent items and whether prices were updated.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class MoveChaPriceClassResponse
    {
        public List<MoveChaPriceClassIdent> Idents { get; set; }

        public bool IsPriceUpdated { get; set; }

    }

}
