/*
 * Plain key and value string pair, both unconstrained and nullable.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.Common
{
    public class Select2Response
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
