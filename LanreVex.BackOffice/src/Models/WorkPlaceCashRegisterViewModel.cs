/*
 * Pairs a work place id with a cash register amount.
 */
namespace LanreVex.BackOffice.Models
{
    public class WorkPlaceCashRegisterViewModel
    {
        public string WorkPlaceId { get; set; }
        public decimal Amount { get; set; }
    }
}
