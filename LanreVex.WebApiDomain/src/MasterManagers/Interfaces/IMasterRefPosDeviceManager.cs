using LanreVex.WebApiDomain.MasterModels;

namespace LanreVex.WebApiDomain.MasterManagers.Interfaces
{
	/// <summary>
	/// Point-of-sale device login against the master database.
	/// </summary>
	public interface IMasterRefPosDeviceManager
    {
		/// <summary>
		/// Autentifikacija uređaja (POS manager) i vraćanje povezanog korisnika iz baze
		/// </summary>
		/// <param name="deviceUid">Jedinstveni uređaja</param>
		/// <param name="pass">Šifra uređaja</param>
		TRaMasterRefPosDevice AuthenticateAndGetDbUser(string deviceUid, string pass);
	}
}
