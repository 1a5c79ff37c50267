/*
 * Reads system-parameter data for the current database in three ways: the first row of the entity
 * set, a raw ADO.NET query on the context's own connection for the collation and SQL Server
 * version, and an SQL text run through SpCall for one user's record. GetCollation builds its
 * command directly on the EF connection and passes the database name as a parameter. GetEncData
 * splices the integer user id into its SQL and keeps only the first row mapped to EncDataResult.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;


namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSysParamSysManager : BaseManager<TPaSysParamSys>, ITPaSysParamSysManager
    {
        public TPaSysParamSysManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Explicit interface member, so it is reachable only through ITPaSysParamSysManager; it
        /// returns the first row with no ordering, or null when the table is empty.
        /// </summary>
        TPaSysParamSys ITPaSysParamSysManager.Get() => DbEntitySet.FirstOrDefault();

        /// <summary>
        /// Returns null when anything throws, an empty response when no row comes back, and empty
        /// strings for any column that is DB NULL, so callers must treat null as failure rather
        /// than as missing data.
        /// </summary>
        public DatabaseCollationResponse GetCollation()
        {
            DatabaseCollationResponse response = new DatabaseCollationResponse();
            try
            {
                using (var command = Context.Database.GetDbConnection().CreateCommand())
                {
                    command.CommandText =
                        "select serverproperty('collation') as acServerCollation, databasepropertyex(@databaseName, 'Collation') as acDBCollation, @@version as SQLVersion";

                    var databaseNameParameter = command.CreateParameter();
                    databaseNameParameter.ParameterName = "@databaseName";
                    // The parameter value is the database name of the connection the context
                    // already uses, so the collation reported is that of the current database.
                    databaseNameParameter.Value = Context.Database.GetDbConnection().Database;
                    command.Parameters.Add(databaseNameParameter);

                    // Opens the connection only when it is not already open; disposing the command
                    // at the end of the using block does not close it.
                    if (command.Connection.State != System.Data.ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    //Execute the command and set the result values.
                    using (var result = command.ExecuteReader())
                    {
                        if (result.HasRows)
                        {
                            while (result.Read())
                            {
                                // Each row read replaces the response, so if several rows came
                                // back the last one would win; DatabaseName is taken from the
                                // connection, not from the reader.
                                response = new DatabaseCollationResponse()
                                {
                                    ServerCollation = !result.IsDBNull(result.GetOrdinal("acServerCollation"))
                                        ? result.GetString(result.GetOrdinal("acServerCollation"))
                                        : string.Empty,
                                    DBCollation = !result.IsDBNull(result.GetOrdinal("acDBCollation"))
                                        ? result.GetString(result.GetOrdinal("acDBCollation"))
                                        : string.Empty,
                                    SQLVersion = !result.IsDBNull(result.GetOrdinal("SQLVersion"))
                                        ? result.GetString(result.GetOrdinal("SQLVersion"))
                                        : string.Empty,
                                    DatabaseName = Context.Database.GetDbConnection().Database
                                };
                            }
                        }
                    }

                    return response;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        EncDataResult ITPaSysParamSysManager.GetEncData(int anUserId)
        {
            // Resolves our company's subject from tPA_SysParam, cross-applies tPA_SysParamSys and
            // the contact view for the user, and uses acWorkerContact unless it is null or empty,
            // in which case it falls back to acContact.
            var sql = "Select dbo.fPA_SubjectVATCode(S.acSubject, 'F', '') as acCode, P.acSerialNo, P.anBuildNo, P.anOldBuildNo, case when IsNull(SC.acWorkerContact, '') = '' then SC.acContact else SC.acWorkerContact end as acWorkerContact from tHE_SetSubj S join tPA_SysParam PS on PS.acOurCompany = S.acSubject cross apply tPA_SysParamSys P cross apply vHE_SetSubjContact SC where SC.anUserId = " + anUserId;

            return SpCall.WithContext(Context)
                .WithSql(sql)
                .Execute<EncDataResult>()
                .FirstOrDefault();

        }
    }
}
