/*
 * Holds two PayOrder objects, the original and the copy.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PayOrderSplitResponse
    {
        public PayOrder Original { get; set; }
        public PayOrder Copy { get; set; }
    }
}
