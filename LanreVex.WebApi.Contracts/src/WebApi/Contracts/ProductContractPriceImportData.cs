/*
 * Bundles the import rows with a string that names how contract prices are saved.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ProductContractPriceImportData
    {
        public List<ImportProductContractPrice> Products { get; set; }
        public string ContractPriceSavingType { get; set; }
    }
}
