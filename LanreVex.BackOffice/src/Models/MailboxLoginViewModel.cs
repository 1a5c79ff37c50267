/*
 * Binds a mailbox login form whose labels come from resource classes. UserName and Password are
 * required and fail with localized messages; Password is marked DataType.Password so editors
 * render it as a password input.
 */
using System.ComponentModel.DataAnnotations;
using LanreVex.Base.Helpers;
using LanreVex.Base.Helpers;

namespace LanreVex.BackOffice.Models
{
	public class MailboxLoginViewModel
	{
		[DisplayName("AnQid", ResourceType = typeof(WebClient.Dictionary.Common.Labels))]
		public int AnQid { get; set; }

		[DisplayName("Login", ResourceType = typeof(Resources.SubjectLogins))]
		[Required(ErrorMessageResourceType = typeof(Resources.ErrorMessages), ErrorMessageResourceName = "LoginRequired")]
		public string UserName { get; set; }

		[DataType(DataType.Password)]
		[DisplayName("Password", ResourceType = typeof(Resources.SubjectLogins))]
		[Required(ErrorMessageResourceType = typeof(Resources.ErrorMessages), ErrorMessageResourceName = "PasswordRequired")]
		public string Password { get; set; }

		/// <summary>
		/// The two user id fields carry no attributes, so they get no label and no validation.
		/// </summary>
		public string AcUserId { get; set; }
		public string AnUserId { get; set; }

		[DisplayName("IsDefault", ResourceType = typeof(WebClient.Dictionary.Common.Labels))]
		public bool IsDefault { get; set; }
	}
}
