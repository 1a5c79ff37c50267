using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Data;
using System.Data.Common;

namespace LanreVex.WebApiDomain.Helpers
{
    /// <summary>
    /// The SpCall class represents a stored procedure call against an sql database
    /// </summary>
    public class SpCall
    {
        private readonly DbContext _context;
        private string _storedProcedureName;
        private string _sqlQuery;
        private IList<SqlParameter> _parameters;
        private int? _commandTimeout;

        /// <summary>
        /// Creates an instance of the SpCall class
        /// </summary>
        /// <param name="context">An EF context</param>
        private SpCall(DbContext context)
        {
            _context = context;
            // Parameters keep insertion order, which is the order their names are appended to the
            // command text.
            _parameters = [];
        }

        /// <summary>
        /// Creates an instance of the SpCall class using the provided context and return the results as the
        /// entity type specified in the Execute method invoked
        /// </summary>
        /// <param name="context">An EF context</param>
        public static SpCall WithContext(DbContext context)
        {
            return new SpCall(context);
        }

        /// <summary>
        /// Sets the name of the stored procedure on the SpCall instance
        /// </summary>
        /// <param name="storedProcedureName">The name of the stored procedure to call without the "EXECUTE" clause</param>
        public SpCall WithSpName(string storedProcedureName)
        {
            _storedProcedureName = storedProcedureName;
            return this;
        }

        /// <summary>
        /// Specifies the amount of time to wait before timing out
        /// </summary>
        /// <param name="timeoutInSeconds"></param>
        /// <returns></returns>
        public SpCall WithTimeout(int timeoutInSeconds)
        {
            _commandTimeout = timeoutInSeconds;
            return this;
        }

        /// <summary>
        /// Sets the sql script on the SpCall instance
        /// </summary>
        /// <param name="sqlQuery">The sql script to assign to the SpCall instance</param>
        public SpCall WithSql(string sqlQuery)
        {
            _sqlQuery = sqlQuery;
            return this;
        }

        /// <summary>
        /// Adds a parameter to the list of paramaters on the SpCall instance
        /// </summary>
        /// <param name="parameterName">The parameter name to add to the parameter list</param>
        /// <param name="value">The value of the parameter to be added to the parameter list</param>
        public SpCall WithParameter(string parameterName, object value)
        {
            // The name is stored without '@' and the prefix is put back when the command text is
            // built, so "@id" and "id" name the same parameter.
            AddParameter(new SqlParameter(parameterName.Replace("@", ""), value));
            return this;
        }

        public SpCall WithParameter(string parameterName, object value, SqlDbType dbType)
        {
            // SqlDbType is set before AddParameter runs, so a null value gets the matching typed
            // SQL null.
            AddParameter(new SqlParameter(parameterName.Replace("@", ""), value) { SqlDbType = dbType });
            return this;
        }

        /// <summary>
        /// Executes the stored procedure represented by this SpCall instance
        /// </summary>
        /// <typeparam name="T">The entity type to return</typeparam>
        /// <returns>And IEnumerable of T</returns>
        public IEnumerable<T> Execute<T>() where T : class
        {
            // A script set through WithSql takes precedence over the procedure name.
            string execCmd = string.IsNullOrWhiteSpace(_sqlQuery)
                             ? "EXECUTE " + _storedProcedureName
                             : _sqlQuery;
            return Execute<T>(execCmd);
        }

        private IEnumerable<T> Execute<T>(string execCmd) where T : class
        {
            // Parameter names are appended only when a procedure name is set; a WithSql script
            // must reference its parameters itself. Name "spX" with parameters a and b gives
            // "EXECUTE spX @a,@b".
            var commandParams = _parameters != null && !string.IsNullOrWhiteSpace(_storedProcedureName)
                                ? string.Join(",", _parameters.Select(q => "@" + q.ParameterName))
                                : string.Empty;

            try
            {
                return _context.Set<T>().FromSqlRaw(execCmd + " " + commandParams, (_parameters ?? [])
                               .ToArray()).AsNoTracking().ToList();
            }
            catch (Exception ex)
            {

                // Failures are logged to TPAsysLogEvent and an empty list is returned, so an empty
                // result doesn't prove the call succeeded.
                PantheonDbContext ctx = _context as PantheonDbContext;
                ctx.TPAsysLogEvent.Add(new TPAsysLogEvent()
                {
                    acAppl = "PW",
                    acValue = "WebApi-SPCall - " + ex.Message,
                    adTime = DateTime.Now
                });
                ctx.SaveChanges();
            }


            return [];
        }

        /// <summary>
        /// Executes a stored procedure and return the number of rows affected
        /// </summary>
        /// <returns> Returns the number of rows affected</returns>
        public int ExecuteCommand()
        {
            // Returns the rows affected, or -1 after printing the error to the console.
            try
            {
                string execCmd = string.IsNullOrWhiteSpace(_sqlQuery)
                                     ? "EXECUTE " + _storedProcedureName
                                     : _sqlQuery;
                string commandParams = _parameters != null && !string.IsNullOrWhiteSpace(_storedProcedureName)
                                           ? string.Join(",", _parameters.Select(q => "@" + q.ParameterName))
                                           : string.Empty;

                return _context.Database.ExecuteSqlRaw(execCmd + " " + commandParams, (_parameters ?? [])
                               .ToArray());
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return -1;
        }

        /// <summary>
        /// Executes a User-defined function
        /// </summary>
        /// <typeparam name="T">The type of the model you want your function results returned in</typeparam>
        /// <returns>An IQueryable of T</returns>
        public IQueryable<T> ExecuteFunction<T>() where T : class
        {
            // Builds "select * from name(@a,@b)"; parameters are always listed here, with no
            // procedure-name check.
            string commandParams = string.Join(",", _parameters.Select(q => "@" + q.ParameterName));
            string function = $"select * from {_storedProcedureName}({commandParams})";

            // FromSqlRaw is deferred, so database errors surface when the caller enumerates the
            // query, not in this catch.
            try
            {
                return _context.Set<T>().FromSqlRaw(function, _parameters.ToArray()).AsNoTracking();
            }
            catch
            {
                return null;
            }
        }

        public IQueryable<T> ExecuteSelect<T>() where T : class
        {
            // No parameters are passed; the name is used directly as the row source.
            var sql = $"select * from {_storedProcedureName}";

            try
            {
                return _context.Set<T>().FromSqlRaw(sql).AsNoTracking();
            }
            catch
            {
                return null;
            }
        }

        public IQueryable<T> ExecuteScript<T>() where T : class
        {
            // SetCommandTimeout changes the timeout for every later command on this context, not
            // only this query.
            if (_commandTimeout != null)
            {
                _context.Database.SetCommandTimeout(_commandTimeout.Value);
            }

            // Unlike Execute, no EXECUTE is prepended, so without a script the procedure name must
            // already form a complete statement.
            string sqlScript = _sqlQuery ?? _storedProcedureName;

            string commandParams = _parameters != null && !string.IsNullOrWhiteSpace(_storedProcedureName)
                                       ? string.Join(",", _parameters.Select(q => "@" + q.ParameterName))
                                       : string.Empty;

            // The result is an untracked, deferred query, so callers can add filters before it
            // runs.
            return _context.Set<T>().FromSqlRaw(sqlScript + " " + commandParams, (_parameters ?? [])
                .ToArray()).AsNoTracking();
        }

        /// <summary>
        /// Executes a raw sql query that returns a collection of table data.
        /// </summary>
        /// <returns></returns>
        public List<List<RowCellData>> ExecuteRawSql()
        {
            List<List<RowCellData>> dataResult = [];
            try
            {
                // Runs _sqlQuery as-is on the context's connection; _parameters are not attached,
                // so the script must be self-contained.
                using (var cmd = _context.Database.GetDbConnection().CreateCommand())
                {
                    cmd.CommandText = _sqlQuery;
                    cmd.CommandType = CommandType.Text;
                    _context.Database.OpenConnection();
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        dataResult = GetTableData(dataReader);
                    }
                    cmd.Parameters.Clear();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return dataResult;
        }

        /// <summary>
        /// One list per row and one cell per column, holding its name, database type name and raw
        /// value; nulls come back as DBNull.
        /// </summary>
        private List<List<RowCellData>> GetTableData(DbDataReader dataReader)
        {
            List<List<RowCellData>> dataResult = [];

            while (dataReader.Read())
            {
                List<RowCellData> resultItem = [];
                for (int i = 0; i < dataReader.FieldCount; i++)
                {
                    string columnName = dataReader.GetName(i);
                    var rowCellData = new RowCellData
                    {
                        Column = columnName,
                        DataType = dataReader.GetDataTypeName(i),
                        Value = dataReader[i]
                    };

                    resultItem.Add(rowCellData);
                }
                dataResult.Add(resultItem);
            }

            return dataResult;
        }

        private void AddParameter(SqlParameter parameter)
        {
            // A null value is replaced by a typed SQL null so the parameter is still sent. With no
            // SqlDbType given, the default NVarChar yields SqlString.Null.
            if (parameter.Value == null)
                parameter.Value = GetSqlNullableValue(parameter.SqlDbType);
            _parameters.Add(parameter);
        }

        private object GetSqlNullableValue(SqlDbType sqlDbType)
        {
            if (sqlDbType == SqlDbType.Int)
                return global::System.Data.SqlTypes.SqlInt32.Null;
            if (sqlDbType == SqlDbType.Float)
                return global::System.Data.SqlTypes.SqlDouble.Null;
            // Date and DateTime2 also use SqlDateTime.Null; unlisted types fall through to
            // SqlString.Null.
            if (sqlDbType == SqlDbType.Date)
                return global::System.Data.SqlTypes.SqlDateTime.Null;
            if (sqlDbType == SqlDbType.DateTime)
                return global::System.Data.SqlTypes.SqlDateTime.Null;
            if (sqlDbType == SqlDbType.DateTime2)
                return global::System.Data.SqlTypes.SqlDateTime.Null;
            if (sqlDbType == SqlDbType.Binary)
                return global::System.Data.SqlTypes.SqlBinary.Null;
            if (sqlDbType == SqlDbType.VarBinary)
                return global::System.Data.SqlTypes.SqlBinary.Null;

            return global::System.Data.SqlTypes.SqlString.Null;
        }
    }
}
