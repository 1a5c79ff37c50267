/*
 * Holds a single decimal that may be null, as a one-value result.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class DecimalResult
    {
        public decimal? DecimalValue { get; set; }
    }
}
