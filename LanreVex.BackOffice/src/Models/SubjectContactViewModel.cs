/*
 * A contact Value string with its Type string, with no validation.
 */
using System;

namespace LanreVex.BackOffice.Models
{
    public class SubjectContactViewModel
    {
        public string Value { get; set; }
        public string Type { get; set; }
    }
}
