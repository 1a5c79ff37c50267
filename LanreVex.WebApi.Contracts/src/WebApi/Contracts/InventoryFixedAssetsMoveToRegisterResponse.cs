/*
 * Outcome with one error text plus a dictionary of errors keyed by string. The dictionary starts
 * null.
 */
using System.Collections.Generic;
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class InventoryFixedAssetsMoveToRegisterResponse
    {
        public bool Success { get; set; }

        public string Error { get; set; }

        public Dictionary<string, string> Errors { get; set; }
    }
}
