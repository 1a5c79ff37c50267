/*
 * Declares a client contract that reads the trace key and sets it active or inactive.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
   public interface IPantheonApiTraceClient
   {
      Task<string> GetTraceKey(string token);
      Task<string> SetTraceKey(string token, bool active);
   }
}
