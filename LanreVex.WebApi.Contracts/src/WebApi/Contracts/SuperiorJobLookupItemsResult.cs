/*
 * Lookup row carrying only a Name.
 */
namespace LanreVex.WebApi.Contracts
{
   public class SuperiorJobLookupItemsResult
   {
       public string Name { get; set; }
   }
}
