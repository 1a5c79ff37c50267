/*
 * Reads report definitions. It gives an ordered list and single-id lookups over the reports set,
 * and narrows requested reports to those that are active and not excluded for a document type. It
 * also builds a report tree for a form from a stored procedure. The first three use LINQ on the
 * shared context, while the tree uses the context's own connection and reads each column through
 * ProcedureHelper.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using SELTATIX.Contracts.Enums.Localization;
using Microsoft.EntityFrameworkCore;
using System.Data.SqlClient;
using System.Data;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaReportsManager : BaseManager<TPaReports>, ITPaReportsManager
    {
        public TPaReportsManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<TPaReports> ITPaReportsManager.Get()
        {
            // Ordering by report code gives callers a fixed list order.
            return DbEntitySet.OrderBy(o => o.Acreport);
        }

        TPaReports ITPaReportsManager.GetById(string id)
        {
            // Returns null when the code is missing, and SingleOrDefault throws if more than one
            // row has that code.
            return DbEntitySet.SingleOrDefault(x => x.Acreport == id);
        }

        /// <summary>
        /// Keeps requested reports whose Acactive is "T", then drops any that have a
        /// TPaReportDocType row for the requested document type. For example, if requested A, B and
        /// C are all active and a row pairs B with DocType, the result is [A, C].
        /// </summary>
        List<string> ITPaReportsManager.GetActiveReports(ActiveReportsRequest data)
        {
            var reports = DbEntitySet
                .Where(x => data.Reports.Contains(x.Acreport) && x.Acactive == "T")
                .OrderBy(o => o.Acreport)
                .Select(s => s.Acreport)
                .ToList();

            if (reports.Count > 0)
            {
                var docTypes = Context.TPaReportDocType
                    .Where(x => reports.Contains(x.AcReport) && x.AcDocType == data.DocType)
                    .Select(s => s.AcReport)
                    .ToList();

                // Except also removes duplicates and keeps the report-code order of the first
                // list.
                return reports.Except(docTypes).ToList();
            }

            // Returns null only when no requested report is active; if every active report is
            // excluded, the result is an empty list instead.
            return null;
        }

        /// <summary>
        /// Runs pPA_ReportTree for the form and maps each row to a ReportTree, with the language
        /// parameter sent as an empty string.
        /// </summary>
        public List<ReportTree> GetReportTreeForForm(string formName, Code lang)
        {
            var reports = new List<ReportTree>();

            var connection = Context.Database.GetDbConnection();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "pPA_ReportTree";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_object_id", formName));
                command.Parameters.Add(new SqlParameter("@p_language_id", string.Empty));

                // The context may already hold the connection open, so it is opened only when
                // needed.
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
                            reports.Add(
                                new ReportTree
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

            // The connection is closed after the reader and command have been disposed.
            connection.Close();
            return reports;
        }

    }
}
