/*
 * Insert request carrying a tool id, name, quantity, a Table string, AcKey and an optional
 * ResursQId.
 */
using System.Runtime.CompilerServices;

namespace LanreVex.WebApi.Contracts
{
    public class WoExToolInsertRequest
    {
        public string ToolId { get; set; }
        public string Name { get; set; }
        public int Quantity { get; set; }
        public string Table { get; set; }
        public string AcKey { get; set; }
        /// <summary>
        /// Nullable, so the request can leave it out.
        /// </summary>
        public int? ResursQId { get; set; }
    }
}
