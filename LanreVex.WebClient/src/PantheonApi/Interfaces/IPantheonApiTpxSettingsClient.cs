/*
 * Declares a client contract that reads the PaTpxParams settings and updates the parallel payment
 * method.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
   public interface IPantheonApiTpxSettingsClient
   {
      Task<PaTpxParams> GetSettings(string token);
      Task<bool> UpdateParallelPaymentMethod(string token, string parallelPaymentMethod);
   }
}
