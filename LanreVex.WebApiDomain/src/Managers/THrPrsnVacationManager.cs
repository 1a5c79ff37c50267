/*
 * Manages THrPrsnVacation rows and drives the database vacation calculation.
 * PrepareProportionalCalculation runs a resource script once per worker to gather proportional
 * data. CalculateAutomatic and CalculateManual hand such data to Calculate on the context's
 * connection. For each worker, Calculate creates temp tables, bulk-loads the proportional rows,
 * runs pHR_VacaCalc and then drops the partial table.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System.Data;
using System.Data.Common;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnVacationManager : BaseManager<THrPrsnVacation>, ITHrPrsnVacationManager
    {
        public THrPrsnVacationManager(PantheonDbContext context) : base(context)
        {

        }

        /// <summary>
        /// Only adds the entity to the context's change tracker; nothing is written until the
        /// context saves changes.
        /// </summary>
        public THrPrsnVacation Create(THrPrsnVacation vacation)
        {
            var vacationResult = DbEntitySet.Add(vacation);

            return vacationResult.Entity;
        }

        /// <summary>
        /// Runs the database calculation per worker on one shared connection and returns the
        /// workers done; a failure stops the run and returns the workers calculated before it.
        /// </summary>
        public IEnumerable<string> CalculateAutomatic(IEnumerable<string> workers, int year, bool isDateEnd, bool rewritePeriod, DateTime dateCalcLOS, List<VacationProportional> proportionalVacations)
        {
            var calculatedWorkers = new List<string>();
            try
            {
                // One connection from the context is shared by every worker's Calculate, so temp
                // tables are created and dropped on the same session.
                var conn = Context.Database.GetDbConnection();

                foreach (var worker in workers)
                {
                    Calculate(conn, worker, year, isDateEnd, rewritePeriod, dateCalcLOS, proportionalVacations);
                    calculatedWorkers.Add(worker);
                }
                conn.Close();
                return calculatedWorkers;
            }
            catch (Exception)
            {
                // Workers are processed in order and the one that throws is not added, so for A,
                // B, C with B failing the result is [A] and C is never tried.
                return calculatedWorkers;
            }
        }

        /// <summary>
        /// Returns the worker name whether the calculation succeeded or threw, so the return value
        /// does not show the outcome.
        /// </summary>
        public string CalculateManual(string worker, int year, bool isDateEnd, bool rewritePeriod, DateTime dateCalcLOS, List<VacationProportional> proportionalVacations)
        {
            try
            {
                var conn = Context.Database.GetDbConnection();

                Calculate(conn, worker, year, isDateEnd, rewritePeriod, dateCalcLOS, proportionalVacations);

                conn.Close();

                return worker;
            }
            catch (Exception)
            {
                return worker;
            }
        }

        /// <summary>
        /// Returns the first vacation row for the worker and year, or null when none exists.
        /// </summary>
        public THrPrsnVacation GetById(string worker, int year)
        {
            return DbEntitySet
                .Where(x => x.AcWorker == worker && x.AnYear == year)
                .FirstOrDefault();
        }

        /// <summary>
        /// Only marks the entity as deleted in the context; the row is removed when changes are
        /// saved.
        /// </summary>
        public void Delete(THrPrsnVacation vacation)
        {
            DbEntitySet.Remove(vacation);
        }


        /// <summary>
        /// Workers whose script returns no row are skipped, so the result can be shorter than the
        /// input.
        /// </summary>
        public IEnumerable<SpVacationProportional> PrepareProportionalCalculation(IEnumerable<string> workers, VacationInfo vacationInfo)
        {
            var vacationProshornosts = new List<SpVacationProportional>();
            foreach (var worker in workers)
            {
                var vacationProshornost = ExecutePreparePortionalCalculate(worker,
                                                                           vacationInfo.Year,
                                                                           vacationInfo.IsDateEnd,
                                                                           vacationInfo.DateCalcLOS);
                if (vacationProshornost != null)
                {
                    vacationProshornosts.Add(vacationProshornost);
                }

            }

            return vacationProshornosts;

        }

        private SpVacationProportional ExecutePreparePortionalCalculate(string worker, int year, bool isDateEnd, DateTime dateCalcLOS)
        {
            // The script is loaded from embedded resources; the parameter names below must match
            // the variables it uses.
            string sqlScript = SqlResourceHelper.GetResourceContent("Vacation.VacaCalcPartialPrepare");
            var spParams = SpCall.WithContext(Context)
                .WithParameter("@nYear", year)
                .WithParameter("@cWorker", worker)
                .WithParameter("@dDateCalcLOS", dateCalcLOS)
                .WithParameter("@bIsDateEnd", isDateEnd)
                .WithSql(sqlScript);

            // Only the first row the script returns is used; an empty result gives null.
            return spParams.ExecuteScript<SpVacationProportional>().AsEnumerable().FirstOrDefault();

        }

        /// <summary>
        /// Steps run in a fixed order: create the partial temp table, fill it, create
        /// lHR_TODDelDoba, run pHR_VacaCalc and drop the partial table. The procedure can only see
        /// #-prefixed temp tables created in its own session.
        /// </summary>
        private void Calculate(DbConnection conn, string worker, int year, bool isDateEnd, bool rewritePeriod, DateTime dateCalcLOS, List<VacationProportional> proportionalVacations)
        {
            string sqlQueryScript = StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHR_PrsnVacationPartial", 0);
            StockProceduresHelper.ExecuteSqlQueryScript(conn, sqlQueryScript);

            if (proportionalVacations != null && proportionalVacations.Any())
            {
                var dataTable = GetPartialVacationsTable(proportionalVacations);

                // The bulk copy needs a SQL Server connection; with any other connection type, the
                // temp table is created but left empty.
                if (conn is SqlConnection)
                {
                    using var bc = new SqlBulkCopy((Microsoft.Data.SqlClient.SqlConnection)conn);
                    bc.DestinationTableName = "#lHR_PrsnVacationPartial";
                    bc.WriteToServer(dataTable);
                }



            }



            sqlQueryScript = StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHR_TODDelDoba", 0);
            StockProceduresHelper.ExecuteSqlQueryScript(conn, sqlQueryScript);

            var spParams = SpCall.WithContext(Context)
                .WithParameter("@nYear", year)
                .WithParameter("@cWorker", worker)
                .WithParameter("@dDateCalcLOS", dateCalcLOS)
                .WithParameter("@bIsDateEnd", isDateEnd)
                .WithParameter("@bRewritePeriod", rewritePeriod)
                .WithParameter("@cErrMsg", string.Empty)
                .WithSpName("pHR_VacaCalc");

            spParams.ExecuteCommand();

            // Dropping the partial table here lets the next worker's Calculate on the same
            // connection create it again from a clean state.
            StockProceduresHelper.ExecuteSqlQueryScript(conn, @"
                IF OBJECT_ID('tempdb..#lHR_PrsnVacationPartial') IS NOT NULL 
                    DROP TABLE #lHR_PrsnVacationPartial;");

        }

        private static DataTable GetPartialVacationsTable(List<VacationProportional> vacationPrepare)
        {
            var dataTable = GetPartialVacationTableDefinition();

            foreach (var item in vacationPrepare)
            {
                // Values are added in the same column order as the table definition. A null or
                // empty worker becomes an empty string, and missing dates become null. PartialCalc
                // true becomes "T", and null Months becomes 0.
                dataTable.Rows.Add((object)(!string.IsNullOrEmpty(item.Worker) ? item.Worker : string.Empty),
                                 item.DateEnter.HasValue ? (object)item.DateEnter.Value : (object)null,
                                 item.DateExit.HasValue ? (object)item.DateExit.Value : (object)null,
                                 item.EmployedTo.HasValue ? (object)item.EmployedTo.Value : (object)null,
                                 item.PartialCalc ? "T" : "F",
                                 item.Months.HasValue ? item.Months : (object)0
                                 );
            }

            return dataTable;
        }

        private static DataTable GetPartialVacationTableDefinition()
        {
            var tmpTable = new DataTable();
            // SqlBulkCopy without column mappings matches columns by position, so this order must
            // follow the #lHR_PrsnVacationPartial layout.
            tmpTable.Columns.Add("acWorker", typeof(string));
            tmpTable.Columns.Add("adDateEnter", typeof(DateTime));
            tmpTable.Columns.Add("adDateExit", typeof(DateTime));
            tmpTable.Columns.Add("adEmployedTo", typeof(DateTime));
            tmpTable.Columns.Add("acPartialCalc", typeof(char));
            tmpTable.Columns.Add("anMonths", typeof(int));

            return tmpTable;
        }


    }
}
