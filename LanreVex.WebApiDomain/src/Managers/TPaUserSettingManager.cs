/*
 * Reads user settings by user id and key, or program settings by type and key. Each lookup returns
 * the first match, or null. Create adds a row to the context. SaveUserSetting writes a value
 * through the pPA_SettingsDataWrite stored procedure on the context's raw connection, outside
 * change tracking.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Data.SqlClient;

namespace LanreVex.WebApiDomain.Managers;

public class TPaUserSettingManager : BaseManager<TPaUserSetting>, ITPaUserSettingManager
{
	public TPaUserSettingManager(PantheonDbContext context) : base(context)
	{
	}

	/// <summary>
	/// Only starts tracking the row as added. It is inserted when the context saves.
	/// </summary>
	TPaUserSetting ITPaUserSettingManager.Create(TPaUserSetting model)
	{
		return DbEntitySet.Add(model).Entity;
	}

	/// <summary>
	/// Same lookup as GetSettingsByUserIdAndAcKey with the key fixed to "ReportSort".
	/// </summary>
	TPaUserSetting? ITPaUserSettingManager.GetReportSortByUserId(string userId)
    {
		return DbEntitySet.FirstOrDefault(x => x.AcUserId == userId && x.AcKey == "ReportSort");
	}

	TPaUserSetting? ITPaUserSettingManager.GetSettingsByUserIdAndAcKey(string userId, string ackey)
	{
		return DbEntitySet.FirstOrDefault(x => x.AcUserId == userId && x.AcKey == ackey);
    }

    /// <summary>
    /// Program settings are matched by AcType instead of a user id.
    /// </summary>
    TPaUserSetting? ITPaUserSettingManager.GetProgramSettingsByAcTypeAndAcKey(string actype, string ackey)
    {
        return DbEntitySet.FirstOrDefault(x => x.AcType == actype && x.AcKey == ackey);
    }

    void ITPaUserSettingManager.SaveUserSetting(UserSetting setting)
	{
        DbConnection cn = Context.Database.GetDbConnection();

        using (DbCommand cmd = cn.CreateCommand())
        {
            cmd.CommandText = "pPA_SettingsDataWrite";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@p_nQId", setting.AnQid));
            cmd.Parameters.Add(new SqlParameter("@p_cId", setting.Id));
            cmd.Parameters.Add(new SqlParameter("@p_cValue", setting.Value));
            // The default value is always sent as an empty string.
            cmd.Parameters.Add(new SqlParameter("@p_cDefault", string.Empty));

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            cmd.ExecuteNonQuery();
        }

        // Closes the shared context connection after the command, even if the connection was open
        // before this call.
        cn.Close();
    }
}
