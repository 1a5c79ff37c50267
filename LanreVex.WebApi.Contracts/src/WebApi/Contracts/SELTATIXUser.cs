/*
 * A user record as listed: id, tax number, username, name parts, prefix, active flag, email,
 * subject, licence and a list of PaGranule items.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// TaxNo and Username differ in name from TaxNumber and UserName in SELTATIXUserCreate.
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
        /// <summary>
        /// A list here, whereas SELTATIXUserListRequest takes Granules as one string.
        /// </summary>
        public List<PaGranule> Granules { get; set; }
    }
}
