/*
 * Reads and changes the system parameter settings through the Entity Framework context and runs
 * raw queries on that context's database connection. SetMFAParams edits the first tracked row, and
 * GetLocalization reads from that same row. GetCollation uses an ADO.NET command on the shared
 * connection. GetEncData runs an SQL text through SpCall. Nothing here calls SaveChanges, so an
 * update only marks the row as modified in the context.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System;
using System.Data.Common;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

public class TPaSysParamSysManager : BaseManager<TPaSysParamSys>,
                                      ITPaSysParamSysManager
{
	public TPaSysParamSysManager(PantheonDbContext context) : base(context)
	{ }

	IQueryable<TPaSysParamSys> ITPaSysParamSysManager.Get()
	{
		return Context.Set<TPaSysParamSys>();
	}

	/// <summary>
	/// Copies the MFA token length and valid hours onto the first row of the set. Returns false,
	/// with nothing changed, when the table is empty or fields is null.
	/// </summary>
	bool ITPaSysParamSysManager.SetMFAParams(MFASysParamSysFields fields)
	{
		var sysParam = DbEntitySet.FirstOrDefault();

		if (sysParam != null &&
			fields != null)
		{
			sysParam.AnMfatokenLen = fields.MFATokenLength;
			sysParam.AnMfavalidHours = fields.MFATokenValidHours;
			DbEntitySet.Update(sysParam);
                      
			return true;
		}

		return false;
	}

	public DatabaseCollationResponse? GetCollation()
	{
		var response = new DatabaseCollationResponse();
		try
		{
			using var command = Context.Database.GetDbConnection().CreateCommand();
			command.CommandText = $"select serverproperty('collation') as acServerCollation, " +
								  $"databasepropertyex(@dbName, 'Collation') as acDBCollation, " +
								  $"@@version as SQLVersion";

			var dbNameParameter = command.CreateParameter();
			dbNameParameter.ParameterName = "@dbName";
			dbNameParameter.Value = Context.Database.GetDbConnection().Database;
			command.Parameters.Add(dbNameParameter);

			// The connection belongs to the context and may already be open; opening it again
			// would throw.
			if (command.Connection.State != System.Data.ConnectionState.Open)
			{
				command.Connection.Open();
			}

			using DbDataReader dr = command.ExecuteReader();

			if (dr.HasRows)
			{
				while (dr.Read())
				{
					// Each row read replaces the response, so the last row wins. NULL columns
					// become empty strings rather than nulls.
					response = new DatabaseCollationResponse()
					{
						ServerCollation = !dr.IsDBNull(dr.GetOrdinal("acServerCollation")) ? dr.GetString(dr.GetOrdinal("acServerCollation")) : string.Empty,
						DBCollation = !dr.IsDBNull(dr.GetOrdinal("acDBCollation")) ? dr.GetString(dr.GetOrdinal("acDBCollation")) : string.Empty,
						SQLVersion = !dr.IsDBNull(dr.GetOrdinal("SQLVersion")) ? dr.GetString(dr.GetOrdinal("SQLVersion")) : string.Empty,
						DatabaseName = Context.Database.GetDbConnection().Database
					};
				}
			}

			return response;

		}
		catch (Exception)
		{
			return null;
		}
	}

	/// <summary>
	/// Joins the subject that matches our company in tPA_SysParam with the system parameters and
	/// with the contact rows of the given user. acWorkerContact falls back to acContact when it is
	/// NULL or empty. The int is appended as digits, so 42 gives "SC.anUserId = 42". Returns the
	/// first mapped row, or null when there is none.
	/// </summary>
	EncDataResult ITPaSysParamSysManager.GetEncData(int anUserId)
	{
		var sql = @"Select dbo.fPA_SubjectVATCode(S.acSubject, 'F', '') as acCode, 
							P.acSerialNo, 
							P.anBuildNo,
							P.anOldBuildNo,
							P.anMFAValidHours,
							P.anMFATokenLen,
							case when IsNull(SC.acWorkerContact, '') = '' then SC.acContact else SC.acWorkerContact end as acWorkerContact
							from tHE_SetSubj S 
							join tPA_SysParam PS on PS.acOurCompany = S.acSubject
							cross apply tPA_SysParamSys P
							cross apply vHE_SetSubjContact SC where SC.anUserId = " + anUserId;
		return SpCall.WithContext(Context)
			.WithSql(sql)
			.Execute<EncDataResult>()
			.FirstOrDefault();
	}

	/// <summary>
	/// The localization code of the first settings row, or null when the table is empty.
	/// </summary>
	public string GetLocalization()
	{
		return DbEntitySet.Select(p => p.AcLocalization).FirstOrDefault();
	}
}
