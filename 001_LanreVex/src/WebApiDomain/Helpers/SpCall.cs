/*
 * Wraps Entity Framework Core raw SQL in a fluent builder. WithContext creates an instance,
 * WithSpName or WithSql and WithParameter fill in its state, and one run method then executes it.
 * Each run method builds its command text from the stored name or query plus an "@name" list of
 * the collected parameters, so every setting must be made before the run call. Several run methods
 * catch errors and return an empty result, null or -1 instead of throwing. ExecuteRawSql skips
 * entity mapping and returns rows as lists of column cells.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace LanreVex.WebApiDomain.Helpers
{
    public class SpCall
    {
        private readonly DbContext _context;
        /// <summary>
        /// Holds a procedure, function or view name. Execute prefixes it with EXECUTE, while
        /// ExecuteFunction and ExecuteSelect place it after "select * from".
        /// </summary>
        private string _storedProcedureName;
        /// <summary>
        /// Full SQL text. Execute and ExecuteCommand use it in place of the name when it is
        /// non-blank, and ExecuteScript when it is non-null. ExecuteRawSql runs only this field.
        /// </summary>
        private string _sqlQuery;
        /// <summary>
        /// Parameter names are stored without "@", and each run method adds it back when it lists
        /// them.
        /// </summary>
        private IList<SqlParameter> _parameters;

        private SpCall(DbContext context)
        {
            _context = context;
            _parameters = new List<SqlParameter>();
        }

        public static SpCall WithContext(DbContext context)
        {
            return new SpCall(context);
        }

        public SpCall WithSpName(string storedProcedureName)
        {
            _storedProcedureName = storedProcedureName;
            return this;
        }

        public SpCall WithSql(string sqlQuery)
        {
            _sqlQuery = sqlQuery;
            return this;
        }

        public SpCall WithParameter(string parameterName, object value)
        {
            // Replace strips every "@", so "@id" and "id" both become "id" and later render as
            // "@id". With no type given, a null value becomes SqlString.Null, because the
            // parameter's type is still the default NVarChar.
            AddParameter(new SqlParameter(parameterName.Replace("@", ""), value));
            return this;
        }

        public SpCall WithParameter(string parameterName, object value, SqlDbType dbType)
        {
            // The object initializer sets SqlDbType before AddParameter runs, so a null value is
            // replaced by the null of that type.
            AddParameter(new SqlParameter(parameterName.Replace("@", ""), value) { SqlDbType = dbType });
            return this;
        }

        public IEnumerable<T> Execute<T>() where T : class
        {
            // A non-blank query wins. Otherwise the name is run as a procedure call:
            // WithSpName("pX") with parameters a and b gives "EXECUTE pX @a,@b".
            var paramName = string.IsNullOrWhiteSpace(_sqlQuery) ? "EXECUTE " + _storedProcedureName : _sqlQuery;
            return Execute<T>(paramName);
        }

        private IEnumerable<T> Execute<T>(string execCmd) where T : class
        {
            // The "@" list is appended whenever a procedure name is set, even if a query was set
            // too. With no name the list stays empty, but the parameters are still passed to
            // FromSql.
            var custParams = _parameters != null && !string.IsNullOrWhiteSpace(_storedProcedureName) ? string.Join(",", _parameters.Select(q => "@" + q.ParameterName)) : string.Empty;
            try
            {
                // ToList runs the query here, so execution errors land in the catch below rather
                // than at the caller.
                var rs = _context.Set<T>().FromSql(execCmd + " " + custParams, (_parameters ?? new List<SqlParameter>()).ToArray())
                            .AsNoTracking().ToList();
                return rs;
            }
            catch (Exception e)
            {
                // A failure is written to TPAsysLogEvent through the same context and an empty
                // list is returned, so callers cannot tell an error from no rows.
                var ctx = _context as PantheonDbContext;
                ctx.TPAsysLogEvent.Add(new TPAsysLogEvent()
                {
                    acAppl = "PW",
                    acValue = "WebApi-SPCall - " + e.Message,
                    adTime = DateTime.Now
                });
                ctx.SaveChanges();
            }

            return new List<T>();
        }

        public int ExecuteCommand()
        {
            try
            {
                var paramName = string.IsNullOrWhiteSpace(_sqlQuery) ? "EXECUTE " + _storedProcedureName : _sqlQuery;
                var custParams = _parameters != null && !string.IsNullOrWhiteSpace(_storedProcedureName) ? string.Join(",", _parameters.Select(q => "@" + q.ParameterName)) : string.Empty;
                // Returns the row count reported by the database. Any exception is written to the
                // console and turns into -1.
                return _context.Database.ExecuteSqlCommand(paramName + " " + custParams, (_parameters ?? new List<SqlParameter>()).ToArray());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return -1;
        }

        public IQueryable<T> ExecuteFunction<T>() where T : class
        {
            // The argument list is rendered even when empty: name "fX" with parameter a gives
            // "select * from fX(@a)", and with none it gives "fX()".
            var custParams = string.Join(",", _parameters.Select(q => "@" + q.ParameterName));
            var sqlText = "select * from " + _storedProcedureName + "(" + custParams + ")";
            try
            {
                return _context.Set<T>().FromSql(sqlText, _parameters.ToArray()).AsNoTracking();
            }
            catch
            {
                // Failure yields null rather than an empty query, so callers need a null check.
                return null;
            }
        }

        public IQueryable<T> ExecuteSelect<T>() where T : class
        {
            // Takes no parameters, so it works with any name that can stand directly after FROM,
            // such as a view or table.
            var sqlText = "select * from " + _storedProcedureName;
            try
            {
                return _context.Set<T>().FromSql(sqlText).AsNoTracking();
            }
            catch
            {
                return null;
            }
        }

        public IQueryable<T> ExecuteScript<T>() where T : class
        {
            // Unlike Execute, only a null query falls back to the name, and no EXECUTE keyword is
            // added; the name is used as SQL text as it stands.
            var paramName = _sqlQuery ?? _storedProcedureName;
            var custParams = _parameters != null && !string.IsNullOrWhiteSpace(_storedProcedureName) ? string.Join(",", _parameters.Select(q => "@" + q.ParameterName)) : string.Empty;
            try
            {
                // The query is not run here. The SQL executes when the caller enumerates it or
                // calls FirstOrDefault, as the security helpers do.
                var rs = _context.Set<T>().FromSql(paramName + " " + custParams, (_parameters ?? new List<SqlParameter>()).ToArray())
                            .AsNoTracking();
                return rs;
            }
            catch (Exception e)
            {
                var ctx = _context as PantheonDbContext;
                ctx.TPAsysLogEvent.Add(new TPAsysLogEvent()
                {
                    acAppl = "PW",
                    acValue = "WebApi-SPCall - " + e.Message,
                    adTime = DateTime.Now
                });
                ctx.SaveChanges();
            }

            // Reached only after a failure has been logged, and gives callers an empty sequence
            // they can still compose over.
            return new List<T>().AsQueryable();
        }

        public List<List<RowCellData>> ExecuteRawSql()
        {
            var tableData = new List<List<RowCellData>>();
            try
            {
                // Uses the context's connection directly, so results are not mapped to entities
                // and the collected parameters are not sent.
                using (var command = _context.Database.GetDbConnection().CreateCommand())
                {
                    command.CommandText = _sqlQuery;
                    command.CommandType = CommandType.Text;
                    // ExecuteReader needs an open connection, and CreateCommand does not open one.
                    _context.Database.OpenConnection();
                    using (var dataReader = command.ExecuteReader())
                    {
                        tableData = GetTableData(dataReader);
                    }
                    command.Parameters.Clear();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return tableData;
        }

        private List<List<RowCellData>> GetTableData(DbDataReader dataReader)
        {
            var tableData = new List<List<RowCellData>>();

            // Each row becomes a list of cells in column order. A result with no rows gives an
            // empty list, and database NULLs arrive as DBNull.Value.
            while (dataReader.Read())
            {
                var rowData = new List<RowCellData>();
                for (var i = 0; i < dataReader.FieldCount; i++)
                {
                    var columnName = dataReader.GetName(i);
                    var cell = new RowCellData
                    {
                        Column = columnName,
                        DataType = dataReader.GetDataTypeName(i),
                        Value = dataReader[i]
                    };
                    rowData.Add(cell);
                }
                tableData.Add(rowData);
            }

            return tableData;
        }

        private void AddParameter(SqlParameter parameter)
        {
            // A null value is replaced by a typed SQL null, chosen from the parameter's SqlDbType.
            if (parameter.Value == null)
            {
                parameter.Value = GetSqlNullableValue(parameter.SqlDbType);
            }
            _parameters.Add(parameter);
        }

        private object GetSqlNullableValue(SqlDbType sqlDbType)
        {
            // Date, DateTime and DateTime2 all map to SqlDateTime.Null, and Binary and VarBinary
            // to SqlBinary.Null. Every other type, such as Bit or Decimal, falls through to
            // SqlString.Null.
            if (sqlDbType == SqlDbType.Int)
            {
                return System.Data.SqlTypes.SqlInt32.Null;
            }

            if (sqlDbType == SqlDbType.Float)
            {
                return System.Data.SqlTypes.SqlDouble.Null;
            }

            if (sqlDbType == SqlDbType.Date)
            {
                return System.Data.SqlTypes.SqlDateTime.Null;
            }

            if (sqlDbType == SqlDbType.DateTime)
            {
                return System.Data.SqlTypes.SqlDateTime.Null;
            }

            if (sqlDbType == SqlDbType.DateTime2)
            {
                return System.Data.SqlTypes.SqlDateTime.Null;
            }

            if (sqlDbType == SqlDbType.Binary)
            {
                return System.Data.SqlTypes.SqlBinary.Null;
            }

            if (sqlDbType == SqlDbType.VarBinary)
            {
                return System.Data.SqlTypes.SqlBinary.Null;
            }

            return System.Data.SqlTypes.SqlString.Null;
        }
    }
}
