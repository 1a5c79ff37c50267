/*
 * Reports the result of parsing a contract-price Excel file. It gives a success flag, an error
 * message and validation errors, and splits the parsed rows into invalid, new and updated
 * products.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class ProductsContractPricesExcelFileParseResponse
    {
        public bool ProcessingSuccess { get; set; }
        public string ErrorMessage { get; set; }
        public List<ValidationError> Errors { get; set; }
        public List<ImportProductContractPrice> InvalidProducts { get; set; }
        public List<ImportProductContractPrice> ProductsToInsert { get; set; }
        public List<ImportProductContractPrice> ProductsToUpdate { get; set; }
    }
}
