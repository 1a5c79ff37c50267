/*
 * Reports the outcome of parsing an imported subject file, shaped like the product version: a
 * success flag, an error message, validation errors, and ImportSubject lists for invalid, new and
 * updated rows.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class SubjectsExcelFileParseResponse
    {
        public bool ProcessingSuccess { get; set; }

        public string ErrorMessage { get; set; }

        public List<ValidationError> Errors { get; set; }

        public List<ImportSubject> InvalidSubjects { get; set; }

        public List<ImportSubject> SubjectsToInsert { get; set; }

        public List<ImportSubject> SubjectsToUpdate { get; set; }
    }
}
