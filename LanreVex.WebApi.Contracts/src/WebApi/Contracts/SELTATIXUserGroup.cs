/*
 * A user group with id, name, display name and its permissions as an enumerable of
 * SELTATIXUserPermission.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class SELTATIXUserGroup
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public IEnumerable<SELTATIXUserPermission> Permissions { get; set; }
    }
}
