/*
 * Holds the two one-letter verification codes as constants.
 */
namespace LanreVex.BackOffice.Enums
{
	public class VerifyStatus
	{
		public const string Confirmed = "P";
		public const string NotConfirmed = "N";
	}
}
