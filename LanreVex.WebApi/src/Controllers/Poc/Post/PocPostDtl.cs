/*
 * Declares an empty class in the post namespace; it has no members.
 */
namespace LanreVex.WebApi.Controllers.Poc.Post
{
  public class PocPostDtl
  {
  }
}
