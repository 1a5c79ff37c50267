namespace LanreVex.WebApi.Contracts.v2
{
	/// <summary>
	/// Outcome of the v2 authentication candidate check (AuthUserCandidate.Status).
	/// </summary>
	public enum AuthUserCandidateStatus
	{
		NotAuth,
		IsAuth,
		PasswordError,
		LdapError,
		LoginFailed,
		Error
	}
}
