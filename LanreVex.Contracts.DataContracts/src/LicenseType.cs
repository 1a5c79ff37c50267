/*
 * License kinds; NULL has value zero, so an unset field reads NULL.
 */
namespace LanreVex.Contracts.DataContracts
{
  public enum LicenseType
  {
    NULL,
    DEMO,
    PARA,
    PARC,
    PARF,
    PARW,
  }
}
