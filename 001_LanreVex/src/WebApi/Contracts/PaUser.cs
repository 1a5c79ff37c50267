/*
 * Holds a user's identity and settings: two integer ids, names, a language, and two flags that
 * default to false when not set.
 */
using InventoryInventory;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApi.Contracts.Pa;
using LanreVex.WebApi.Contracts.Sqlz.Queries;
using LanreVex.WebApi.Libs;

namespace LanreVex.WebApi.Contracts
{
    public class PaUser
    {
        public int UserId { get; set; }
        public int UserAnQId { get; set; } 
        public string Username { get; set; }
        public string DisplayName { get; set; }
        public string DomainName { get; set; }
        public bool PaWeb { get; set; }
        public bool IsFirstUser { get; set; }
        public string Language { get; set; }
    }


}
