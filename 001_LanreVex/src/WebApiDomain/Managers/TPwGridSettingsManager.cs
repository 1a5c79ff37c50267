/*
 * Stores one serialized grid layout per table name and user, updating the row in place when one
 * exists and inserting a new one otherwise.
 */
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

public class TPwGridSettingsManager : BaseManager<TPwGridSetting>,
										ITPwGridSettingsManager
{
	public TPwGridSettingsManager(PantheonDbContext context) : base(context)
	{
	}

	/// <summary>
	/// Only changes tracked entities and adds new ones; no save happens here, so the caller must
	/// persist the context for the change to reach the database.
	/// </summary>
	public void SaveTable(TableData tableData, string xmlTableData, int userId)
	{
		var gridSetting = DbEntitySet.FirstOrDefault(q => q.AcFormGridName == tableData.TableName && q.AnUserId == userId);

		if (gridSetting != null)
		{
			gridSetting.AxSettings = xmlTableData;
			gridSetting.AnUserChg = userId;
			// Audit times use local server time, and on insert both the insert and change fields
			// start with the same user and time.
			gridSetting.AdTimeChg = DateTime.Now;
		}
		else
		{
			gridSetting = new TPwGridSetting()
			{
				AcFormGridName = tableData.TableName,
				AxSettings = xmlTableData,
				AnUserId = userId,
				AnUserIns = userId,
				AdTimeIns = DateTime.Now,
				AnUserChg = userId,
				AdTimeChg = DateTime.Now
			};

			DbEntitySet.Add(gridSetting);
		}
	}

	/// <summary>
	/// Returns null when that user has no saved layout for the table.
	/// </summary>
	public TPwGridSetting? GetTable(string tableName, int userId)
	{
		return DbEntitySet.FirstOrDefault(q => q.AcFormGridName == tableName && q.AnUserId == userId);
	}
}
