/*
 * Two lists of product ids, kept as strings: products to hide and products shown.
 */
using System.Collections.Generic;

namespace LanreVex.Contracts.DataContracts
{
    public class ProductFilterIdsData
    {
        public List<string> ProductsToHide { get; set; }
        public List<string> ProductsVisible { get; set; }

    }
}
