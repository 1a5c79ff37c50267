/*
 * Carries an integer QId and a nullable decimal ShareOfCosts, so a request can send no value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.BackOffice.Models
{
    public class ShareOfCostsUpdateRequest
    {
        public int QId { get; set; }
        public decimal? ShareOfCosts { get; set; }
    }
}
