/*
 * Two localization members; the first has value zero, so an unset field holds it.
 */
namespace LanreVex.Contracts.DataContracts
{
  public enum LicenseLocalization
  {
    HR,
    SI,
  }
}
