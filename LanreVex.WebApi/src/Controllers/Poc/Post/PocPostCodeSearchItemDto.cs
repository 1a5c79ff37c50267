/*
 * Carries one post-code lookup result: the code and its name.
 */
namespace LanreVex.WebApi.Controllers.Poc.Post
{
  public class PocPostCodeSearchItemDto
  {
    public string PostCode { get; set; }

    public string Name { get; set; }
  }
}
