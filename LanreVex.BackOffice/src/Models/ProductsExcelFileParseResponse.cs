/*
 * Reports the outcome of parsing an imported product file: a success flag, an error message,
 * validation errors, and ImportProduct lists split into invalid, to-insert and to-update groups.
 * Lists that are never assigned stay null.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class ProductsExcelFileParseResponse
    {
        public bool ProcessingSuccess { get; set; }

        public string ErrorMessage { get; set; }

        public List<ValidationError> Errors { get; set; }

        public List<ImportProduct> InvalidProducts { get; set; }

        public List<ImportProduct> ProductsToInsert { get; set; }

        public List<ImportProduct> ProductsToUpdate { get; set; }
    }
}
