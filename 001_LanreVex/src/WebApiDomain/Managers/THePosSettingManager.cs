/*
 * Looks up one THePosSetting row by an exact match on both document type and setting name.
 */
using System.Linq;

using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THePosSettingManager : BaseManager<THePosSetting>, ITHePosSettingManager
    {
        public THePosSettingManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Returns null when no row matches both values; if several match, whichever row the query
        /// yields first is used.
        /// </summary>
        THePosSetting ITHePosSettingManager.GetByDocTypeAndSetting(string docType, string setting)
        {
            return DbEntitySet.FirstOrDefault(x => x.AcDocType == docType && x.AcSetting == setting);
        }
    }
}
