/*
 * Result of sorting import rows into invalid, insert and update lists, with a success flag, a
 * summary message and a list of error strings; every list starts null.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ProductsContractPricesImportSortedData
    {
        public bool ProcessingSuccess { get; set; }
        public string ErrorMessage { get; set; }
        public List<string> Errors { get; set; }
        public List<ImportProductContractPrice> InvalidProducts { get; set; }
        public List<ImportProductContractPrice> ProductsToInsert { get; set; }
        public List<ImportProductContractPrice> ProductsToUpdate { get; set; }
    }
}
