/*
 * Declares an empty class in the supplier namespace; it has no members.
 */
namespace LanreVex.WebApi.Controllers.Poc.Supplier
{
  public class PocSupplierDtl
  {
  }
}
