/*
 * Declares the client contract for resources: listing them, reading and changing a document's
 * resource connections, and listing or checking resources tied to a worker.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
   public interface IPantheonApiThfSetResursClient
   {
      Task<IEnumerable<PaSetResurs>> Get(string token);
      Task<WoExDocumentParams> GetDocuentParamsByIdAsync(string token, string acKey);
      Task<bool> RemoveDocumentConnections(string token, int documentQId);
      Task<bool> AddDocumentConnections(string token, int documentQId, string acKey);
      /// <summary>
      /// If acWorker is left out, an empty string is sent; an interface default applies whenever
      /// the call goes through this interface type.
      /// </summary>
      Task<IEnumerable<SetResursLookup>> GetWorkersResources(string token, string acWorker = "");
      Task<bool> CheckIfResursWorkerExists(string token, string acWorker = "");
   }
}
