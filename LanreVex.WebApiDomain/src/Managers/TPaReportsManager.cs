/*
 * Reads report definitions. Get and GetById work on the report set, keyed and sorted by report
 * code. GetActiveReports narrows a requested list of codes to the active reports that have no link
 * to a given document type. GetReportTreeForForm runs the pPA_ReportTree stored procedure over the
 * context's own database connection and maps each returned row to a ReportTree.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaReportsManager : BaseManager<LanreVex.WebApiDomain.Models.TPaReports>, LanreVex.WebApiDomain.Managers.Interfaces.ITPaReportsManager
    {
        public TPaReportsManager(LanreVex.WebApiDomain.Models.PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// The result is a deferred query, so callers can still filter or page it before it runs.
        /// </summary>
        System.Linq.IQueryable<LanreVex.WebApiDomain.Models.TPaReports> LanreVex.WebApiDomain.Managers.Interfaces.ITPaReportsManager.Get()
        {
            return DbEntitySet.OrderBy(o => o.Acreport);
        }

        LanreVex.WebApiDomain.Models.TPaReports LanreVex.WebApiDomain.Managers.Interfaces.ITPaReportsManager.GetById(string id)
        {
            // Returns null when no report has the code, and throws if more than one row shares it.
            return DbEntitySet.SingleOrDefault(x => x.Acreport == id);
        }

        System.Collections.Generic.List<string> LanreVex.WebApiDomain.Managers.Interfaces.ITPaReportsManager.GetActiveReports(LanreVex.WebApi.Contracts.ActiveReportsRequest data)
        {
            // Keeps only the codes from data.Reports whose Acactive flag is "T", sorted by code
            // and fetched into memory.
            var reports = DbEntitySet
                .Where(x => data.Reports.Contains(x.Acreport) && x.Acactive == "T")
                .OrderBy(o => o.Acreport)
                .Select(s => s.Acreport)
                .ToList();

            if (reports.Count > 0)
            {
                // Finds which of those active reports are linked to the requested document type in
                // TPaReportDocType.
                var reportsWithDocType = Context.TPaReportDocType
                    .Where(x => reports.Contains(x.AcReport) && x.AcDocType == data.DocType)
                    .Select(s => s.AcReport)
                    .ToList();

                // Except drops the linked codes and keeps the sorted order. For example, active A,
                // B and C with only B linked gives A and C; if every report is linked, the list is
                // empty.
                return reports.Except(reportsWithDocType).ToList();
            }

            // When none of the requested codes is active, the result is null rather than an empty
            // list.
            return null;
        }

        public System.Collections.Generic.List<LanreVex.WebApi.Contracts.ReportTree> GetReportTreeForForm(string formName, SELTATIX.Contracts.Enums.Localization.Code lang)
        {
            var result = new List<ReportTree>();
            var connection = Context.Database.GetDbConnection();

            using (var command = connection.CreateCommand())
            {
                command.CommandText = "pPA_ReportTree";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_object_id", formName));
                command.Parameters.Add(new SqlParameter("@p_language_id", string.Empty));

                // The context may already hold an open connection, so it is opened only when it is
                // not.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (var reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Each column is read by name through ProcedureHelper.GetReaderData;
                            // acSignReport is read as a bool.
                            result.Add(new ReportTree
                            {
                                Id = ProcedureHelper.GetReaderData<string>(reader, "acObject_id"),
                                Level = ProcedureHelper.GetReaderData<int>(reader, "anLevel"),
                                Description = ProcedureHelper.GetReaderData<string>(reader, "acDescr"),
                                Report = ProcedureHelper.GetReaderData<string>(reader, "acReport"),
                                Name = ProcedureHelper.GetReaderData<string>(reader, "acName"),
                                FormName = ProcedureHelper.GetReaderData<string>(reader, "acFormName"),
                                SignReport = ProcedureHelper.GetReaderData<bool>(reader, "acSignReport")
                            });
                        }
                    }
                }
            }

            connection.Close();
            return result;
        }
    }
}
