namespace LanreVex.BackOffice.Models
{
	/// <summary>
	/// A row of the users grid, mapped from SELTATIXUser.
	/// </summary>
	public class SELTATIXUserViewModel
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Bulstat { get; set; }

		public string Username { get; set; }

		public bool Enabled { get; set; }

		public string AccessRights { get; set; }
	}
}
