/*
 * Binds the user creation form. Validation attributes guard the name, surname, user name, tax
 * number, display name, password and email fields, and plain properties carry granules, licence
 * and linked worker or contact data. UserRight is one checkbox entry for the UserRights list.
 */
using LanreVex.BackOffice.Validators;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
	public class CreateUserViewModel
	{
		public List<UserRight> UserRights { get; set; }
		public int Id { get; set; }

		/// <summary>
		/// Required rejects null, empty and whitespace-only input, and MaxLength caps the value at
		/// 100 characters.
		/// </summary>
		[Required(ErrorMessage = "Obvezen vnos"),
		MaxLength(100, ErrorMessage = "Največja dolžina je {0} znakov")]
		public string Name { get; set; }

		[Required(ErrorMessage = "Obvezen vnos"),
		MaxLength(100, ErrorMessage = "Največja dolžina je {0} znakov")]
		public string Surname { get; set; }

		/// <summary>
		/// The pattern admits only ASCII letters, digits and underscore, so "ana_2" passes while
		/// "ana 2" or "ana.2" fails; the value is also capped at 30 characters.
		/// </summary>
		[Required(ErrorMessage = "Obvezen vnos"),
		MaxLength(30, ErrorMessage = "Največja dolžina je {0} znakov")]
		[RegularExpression("^[a-zA-Z0-9_]+$", ErrorMessage = "Ne sme vsebovati presledkov ali posebnih znakov")]
		public string UserName { get; set; }

		[TaxNumber]
		public string TaxNumber { get; set; }

		[MaxLength(30, ErrorMessage = "Največja dolžina je {0} znakov")]
		public string DisplayName { get; set; }

		public bool IsActive { get; set; }

		[Password]
		public string Password { get; set; }

		[PasswordRepeat]
		public string PasswordAgain { get; set; }

		/// <summary>
		/// Unlike MfaEmail below, this address is required and limited to 255 characters.
		/// </summary>
		[Required(ErrorMessage = "Obvezen vnos"),
		MaxLength(255, ErrorMessage = "Največja dolžina je {0} znakov")]
		public string Email { get; set; }

		public string MfaEmail { get; set; }

		public string Phone { get; set; }

		public bool EncryptPasswordPaWeb { get; set; }

		public string Granules { get; set; }

		public string Subject { get; set; }
		public string Worker { get; set; }
		public int? ContactQId { get; set; }
		public string Contact { get; set; }
		public string ExistingUser { get; set; }
		public string UserLicence { get; set; }
		public bool CanConnectToExistingSqlLogin { get; set; }

		public List<UserGranuleSettings> GranuleSettings { get; set; }
		/// <summary>
		/// Username, Enabled and AccessRights carry no validation attributes, unlike UserName
		/// above.
		/// </summary>
		public string Username { get; set; }
		public bool Enabled { get; set; }
		public string AccessRights { get; set; }
	}

	/// <summary>
	/// One right shown as a checkbox: Id and Text identify and label it, and Checked holds its
	/// state.
	/// </summary>
	public class UserRight
	{
		public string Id { get; set; }
		public string Text { get; set; }
		public bool Checked { get; set; }
	}
}
