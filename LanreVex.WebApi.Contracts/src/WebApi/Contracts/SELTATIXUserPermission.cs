/*
 * A permission with an integer id, a name and a description.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class SELTATIXUserPermission
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
