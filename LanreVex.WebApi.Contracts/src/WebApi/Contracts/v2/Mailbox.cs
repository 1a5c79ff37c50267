namespace LanreVex.WebApi.Contracts.v2
{
	/// <summary>
	/// Mailbox login DTO for v2 controller - mirrors DocuLoginsViewModel
	/// </summary>
	public class MailboxLoginDtoV2
	{
		/// <summary>
		/// Login ID
		/// </summary>
		public int Id { get; set; }

		/// <summary>
		/// Display name
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Email address or username
		/// </summary>
		public string UserName { get; set; }

		/// <summary>
		/// Associated user ID
		/// </summary>
		public int? UserId { get; set; }

		/// <summary>
		/// Password (optional, for credentials)
		/// </summary>
		public string Password { get; set; }


		/// <summary>
		/// Login type: Username, FullName, or EmailAddress
		/// </summary>
		public string FormName { get; set; }
	}

	/// <summary>
	/// Request for login autocomplete with worker filtering
	/// </summary>
	public class LoginLookupRequest
	{
		/// <summary>
		/// Optional worker filter - only show logins associated with this worker
		/// </summary>
		public int? UserId { get; set; }

		/// <summary>
		/// Optional search keyword to filter logins
		/// </summary>
		public string Keyword { get; set; }
	}

	/// <summary>
	/// Request for getting neighbour login (navigation)
	/// </summary>
	public class LoginNeighbourRequest
	{
		/// <summary>
		/// Current login QID - returns neighbour of this login
		/// </summary>
		public int Id { get; set; }

		/// <summary>
		/// True to get previous neighbour, false for next neighbour
		/// </summary>
		public bool IsPrevious { get; set; }
	}
}
