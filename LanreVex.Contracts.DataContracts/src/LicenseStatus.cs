/*
 * Eight license states; Empty has value zero, so it is the default.
 */
namespace LanreVex.Contracts.DataContracts
{
  public enum LicenseStatus
  {
    Empty,
    Valid,
    Invalid,
    Expired,
    Blocked,
    Conflict,
    Tampered,
    OverLimit,
  }
}
