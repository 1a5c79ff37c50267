/*
 * Enumerates three document type states: OK, ALREADY_IN_USE and MISSING.
 */
namespace LanreVex.Contracts.DataContracts
{
  public enum DocTypeStatus
  {
    OK,
    ALREADY_IN_USE,
    MISSING,
  }
}
