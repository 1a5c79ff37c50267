/*
 * Binds the change-password form, whose three fields are checked by data annotation attributes
 * during MVC model binding, while Errors is a list of string pairs.
 */
using LanreVex.BackOffice.Resources;
using LanreVex.BackOffice.Validators;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
	public class ChangeUserPasswordViewModel
	{
		/// <summary>
		/// Required rejects null, empty and whitespace-only input.
		/// </summary>
		[Required]
		public string CurrentPassword { get; set; }

		[Password]
		public string NewPassword { get; set; }

		[PasswordRepeat]
		public string NewPasswordAgain { get; set; }

		public List<KeyValuePair<string, string>> Errors { get; set; }
	}
}
