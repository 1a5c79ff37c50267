/*
 * Input shape for creating or editing a user. It carries names, login, password, contact and
 * second-factor channels, worker and contact links, and licence data. Granule data comes in two
 * separate lists: Granules holds granule objects, and UserGranuleValues pairs a granule id with a
 * value for this user. UserRightNames lists rights by name only.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class SELTATIXUserCreate
    {
        /// <summary>
        /// Unique Id of PaWeb_User record.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// UserId
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Surname
        /// </summary>
        public string Surname { get; set; }

        /// <summary>
        /// Username
        /// </summary>
        /// <remarks>PCSUser.acSgnLogin</remarks>
        public string UserName { get; set; }

        /// <summary>
        /// Display Name
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Tax Number
        /// </summary>
        public string TaxNumber { get; set; }

        /// <summary>
        /// Is Active
        /// </summary>
        public bool IsActive { get; set; }

        public string Password { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// This is separate from Email, so the second-factor address may differ from the contact
        /// address.
        /// </summary>
        public string MfaEmail { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// This is kept apart from Phone, so the second-factor number may differ from the contact
        /// number.
        /// </summary>
        public string MfaViberPhone { get; set; }

        public string Subject { get; set; }
        public bool PaWeb { get; set; }
        public string Worker { get; set; }
        public List<PaGranule> Granules { get; set; }
        /// <summary>
        /// Null when no contact id is linked; Contact carries the contact as a string alongside it.
        /// </summary>
        public int? ContactQId { get; set; }
        public string Contact { get; set; }
        public string UserLicence { get; set; }
        /// <summary>
        /// Defaults to false when it is omitted from the input.
        /// </summary>
        public bool CanConnectToExistingSqlLogin { get; set; }
        public List<UserGranuleValues> UserGranuleValues { get; set; }
        public IEnumerable<string> UserRightNames { get; set; }
    }

    /// <summary>
    /// Pairs a granule id with the value set for one user; both are strings, so any typing is left
    /// to the receiver.
    /// </summary>
    public class UserGranuleValues
    {
        public string GranuleId { get; set; }
        public string UserValue { get; set; }
    }
}
