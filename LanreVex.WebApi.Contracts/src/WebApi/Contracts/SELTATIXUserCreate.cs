/*
 * Input for creating a user. It holds identity, login and password, contact and MFA fields, worker
 * and contact links, granules, per-granule values and right names. UserGranuleValues pairs a
 * granule id with the user's value for it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class SELTATIXUserCreate
    {
        public int Id { get; set; }
        /// <summary>
        /// Id and UserId are two separate ints; nothing here ties them together.
        /// </summary>
        public int UserId { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string TaxNumber { get; set; }
        public bool IsActive { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public string MfaEmail { get; set; }
        public string Phone { get; set; }
        public string MfaViberPhone { get; set; }
        public string Subject { get; set; }
        public bool PaWeb { get; set; }
        public string Worker { get; set; }
        public List<PaGranule> Granules { get; set; }
        public int? ContactQId { get; set; }
        public string Contact { get; set; }
        public string UserLicence { get; set; }
        public bool CanConnectToExistingSqlLogin { get; set; }
        /// <summary>
        /// UserGranuleValues and Granules are separate lists; no code here keeps them consistent.
        /// </summary>
        public List<UserGranuleValues> UserGranuleValues { get; set; }
        public IEnumerable<string> UserRightNames { get; set; }
    }
    
    public class UserGranuleValues
    {
        public string GranuleId { get; set; }
        public string UserValue { get; set; }
    }
}
