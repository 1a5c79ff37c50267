/*
 * Lists the kinds of license change, with None as the zero value and so the default.
 */
namespace LanreVex.Contracts.DataContracts
{
  public enum LicenseChangeType
  {
    None,
    NewLicense,
    QuantityIncrease,
    QuantityDecrease,
  }
}
