using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// User as returned in lists. It uses TaxNo, Username and Active where SELTATIXUserCreate uses
    /// TaxNumber, UserName and IsActive, so mapping between the two must rename fields.
    /// </summary>
    public class SELTATIXUser
    {
        public int Id { get; set; }
        public string TaxNo { get; set; }
        public string Username { get; set; }
        public string Name { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public string Prefix { get; set; }
        public bool Active { get; set; }
        public string Email { get; set; }
        public string Subject { get; set; }
        public string UserLicence { get; set; }
        public List<PaGranule> Granules { get; set; }
    }

    public class SELTATIXUserPermission
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
    
    /// <summary>
    /// A group carries its permissions inline. Permissions may be null if the sender leaves it
    /// unset.
    /// </summary>
    public class SELTATIXUserGroup
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public IEnumerable<SELTATIXUserPermission> Permissions { get; set; }
    }
}
