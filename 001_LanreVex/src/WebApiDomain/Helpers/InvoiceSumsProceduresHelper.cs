/*
 * Calls stored procedures that compute document totals and copies their output parameters into a
 * MoveGetOutSumResponse. Each method creates a command on the caller's connection and adds inputs
 * plus Output parameters built by ProcedureHelper.CreateParameter. It opens the connection if
 * needed, executes, and reads the outputs with GetParameterData, which turns a database null into
 * zero. After a successful run the connection is closed, even one the caller opened. Any exception
 * is caught and its message put in Error, so callers must check Error rather than expect a throw.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Helpers
{
    internal class InvoiceSumsProceduresHelper
    {

        public static MoveGetOutSumResponse InvoiceGetOutSum(DbConnection conn, string procedureName, MoveGetOutSumRequest data, VPaSetDocType doctype, int userId)
        {
            MoveGetOutSumResponse response = new MoveGetOutSumResponse();

            try
            {
                using (DbCommand dbCommand = conn.CreateCommand())
                {
                    dbCommand.CommandText = procedureName;
                    dbCommand.CommandType = CommandType.StoredProcedure;

                    // Sends "M" only when the document type has AcSetOf "F" and AcType "M", "P"
                    // for any other document type, and an empty string when doctype is null.
                    dbCommand.Parameters.Add(new SqlParameter("@cOsnZaIzrProdCene", doctype != null ? doctype.AcSetOf == "F" && doctype.AcType == "M" ? "M" : "P" : string.Empty));
                    dbCommand.Parameters.Add(new SqlParameter("@cValuta", data.InvoiceCurrency));
                    dbCommand.Parameters.Add(new SqlParameter("@cNasaValuta", data.Currency));
                    dbCommand.Parameters.Add(new SqlParameter("@nRoundT", data.RoundItem));
                    dbCommand.Parameters.Add(new SqlParameter("@nRoundVR", data.RoundValue));
                    dbCommand.Parameters.Add(new SqlParameter("@cKljuc", data.AcKey));
                    // Money outputs come back boxed as decimal, which matches the
                    // GetParameterData<decimal> reads below; any other T would fail the unboxing
                    // cast.
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nVrednost", SqlDbType.Money));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nDavek", SqlDbType.Money));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nTrosarina", SqlDbType.Money));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nPopust", SqlDbType.Money));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nZaPlacilo", SqlDbType.Money));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nVrednostNasaVal", SqlDbType.Money));
                    // Move documents pass the user id and take one more output; the reads below
                    // repeat this check, so both places must change together.
                    if (data.IsMove)
                    {
                        dbCommand.Parameters.Add(new SqlParameter("@p_nUserId", userId));
                        dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@p_nForPay76aOnly", SqlDbType.Money));
                    }

                    if (dbCommand.Connection.State != ConnectionState.Open)
                    {
                        dbCommand.Connection.Open();
                    }

                    dbCommand.ExecuteNonQuery();

                    response.Value = dbCommand.GetParameterData<decimal>("@nVrednost");
                    response.Tax = dbCommand.GetParameterData<decimal>("@nDavek");
                    response.Excise = dbCommand.GetParameterData<decimal>("@nTrosarina");
                    response.Discount = dbCommand.GetParameterData<decimal>("@nPopust");
                    response.ForPay = dbCommand.GetParameterData<decimal>("@nZaPlacilo");
                    response.ValueInOurCurrency = dbCommand.GetParameterData<decimal>("@nVrednostNasaVal");
                    if (data.IsMove)
                    {
                        response.ForPay76aOnly = dbCommand.GetParameterData<decimal>("@p_nForPay76aOnly");
                    }
                }

                conn.Close();

                return response;
            }
            catch (Exception e)
            {
                // Any failure, from opening the connection to reading a value, lands here; fields
                // assigned before it stay set and the rest keep their defaults.
                response.Error = e.Message;

                return response;
            }
        }

        /// <summary>
        /// Follows the same flow for incoming documents, taking only a key and a way of sale; its
        /// outputs are Float, so they come back as double.
        /// </summary>
        public static MoveGetOutSumResponse InvoiceGetInSum(DbConnection conn, string procedureName, string acKey, string wayOfSale)
        {
            MoveGetOutSumResponse response = new MoveGetOutSumResponse();

            try
            {
                using (DbCommand dbCommand = conn.CreateCommand())
                {
                    dbCommand.CommandText = procedureName;
                    dbCommand.CommandType = CommandType.StoredProcedure;

                    dbCommand.Parameters.Add(new SqlParameter("@cKljuc", acKey));
                    dbCommand.Parameters.Add(new SqlParameter("@cNacProdaje", wayOfSale));
                    // Float outputs are boxed as double, so they are read with
                    // GetParameterData<double> and then converted; reading them as decimal would
                    // throw.
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nTransport", SqlDbType.Float));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nDajatve", SqlDbType.Float));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nNepStr", SqlDbType.Float));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nVrednost", SqlDbType.Float));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nVredVal", SqlDbType.Float));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nDavekDDV", SqlDbType.Float));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nRabat", SqlDbType.Float));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nZaPlacilo", SqlDbType.Float));
                    dbCommand.Parameters.Add(ProcedureHelper.CreateParameter("@nPopust", SqlDbType.Float));

                    if (dbCommand.Connection.State != ConnectionState.Open)
                    {
                        dbCommand.Connection.Open();
                    }

                    dbCommand.ExecuteNonQuery();

                    // Convert.ToDecimal rounds the double to 15 significant digits, so a Float
                    // such as 0.1 comes back as exactly 0.1m.
                    response.Value = Convert.ToDecimal(dbCommand.GetParameterData<double>("@nVrednost"));
                    response.Tax = Convert.ToDecimal(dbCommand.GetParameterData<double>("@nDavekDDV"));
                    response.Discount = Convert.ToDecimal(dbCommand.GetParameterData<double>("@nPopust"));
                    response.ForPay = Convert.ToDecimal(dbCommand.GetParameterData<double>("@nZaPlacilo"));
                    response.ValueInOurCurrency = Convert.ToDecimal(dbCommand.GetParameterData<double>("@nVredVal"));
                }

                conn.Close();

                return response;
            }
            catch (Exception e)
            {
                response.Error = e.Message;
                return response;
            }
        }
    }
}
