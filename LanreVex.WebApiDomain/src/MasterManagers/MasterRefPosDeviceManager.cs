/*
 * Finds the POS device row matching a device uid and password, with its site loaded, or null when
 * nothing matches.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using System.Linq;

namespace LanreVex.WebApiDomain.MasterManagers
{
    public class MasterRefPosDeviceManager : IMasterRefPosDeviceManager
    {
        private readonly MasterContext _context;

        public MasterRefPosDeviceManager(MasterContext context)
        {
            _context = context;
        }

        public TRaMasterRefPosDevice AuthenticateAndGetDbUser(string deviceUid, string pass)
        {
            // Both values must equal the stored columns. FirstOrDefault returns the first match if
            // several rows qualify.
            return _context.TRaMasterRefPosDevice.Include(i => i.Site).Where(x => x.DeviceUid == deviceUid && x.Password == pass).FirstOrDefault();
        }

    }
}
