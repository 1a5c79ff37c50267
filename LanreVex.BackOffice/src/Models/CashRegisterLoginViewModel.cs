/*
 * Login input for a cash register: an optional user id, a password and a device record.
 */
using LanreVex.Contracts.DataContracts;

namespace LanreVex.BackOffice.Models
{
    public class CashRegisterLoginViewModel
    {
        public int? UserId { get; set; }
        public string Password { get; set; }
        public DeviceListData Device { get; set; }
    }
}
