/*
 * Runs invoice total procedures by name and maps their output parameters onto a
 * MoveGetOutSumResponse. Both methods pass inputs, declare outputs with
 * ProcedureHelper.CreateParameter, open the connection if needed, execute, read the outputs back
 * with ProcedureHelper.GetParameterData and close the connection. Any exception is caught and its
 * message placed in response.Error, so callers check Error instead of catching.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Helpers
{
    internal class InvoiceSumsProceduresHelper
    {
        /// <summary>
        /// procedureName comes from the caller, so the same parameter set serves any procedure with
        /// this signature; doctype decides the price basis flag, and data.IsMove adds the two
        /// move-only parameters.
        /// </summary>
        public static MoveGetOutSumResponse InvoiceGetOutSum(DbConnection conn, string procedureName, MoveGetOutSumRequest data, VPaSetDocType doctype, int userId)
        {
            var response = new MoveGetOutSumResponse();

            try
            {
                using (DbCommand command = conn.CreateCommand())
                {
                    command.CommandText = procedureName;
                    command.CommandType = CommandType.StoredProcedure;
                    // The flag is "M" only for a doc type with AcSetOf "F" and AcType "M", "P" for
                    // any other doc type, and empty when doctype is null; for example, AcSetOf "F"
                    // with AcType "R" gives "P".
                    command.Parameters.Add(new SqlParameter("@cOsnZaIzrProdCene", doctype != null ? (doctype.AcSetOf == "F" && doctype.AcType == "M" ? "M" : "P") : string.Empty));
                    command.Parameters.Add(new SqlParameter("@cValuta", data.InvoiceCurrency));
                    command.Parameters.Add(new SqlParameter("@cNasaValuta", data.Currency));
                    command.Parameters.Add(new SqlParameter("@nRoundT", data.RoundItem));
                    command.Parameters.Add(new SqlParameter("@nRoundVR", data.RoundValue));
                    command.Parameters.Add(new SqlParameter("@cKljuc", data.AcKey));
                    // The six amounts come back as money outputs and are read as decimal after
                    // execution.
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nVrednost", SqlDbType.Money, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nDavek", SqlDbType.Money, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nTrosarina", SqlDbType.Money, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nPopust", SqlDbType.Money, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nZaPlacilo", SqlDbType.Money, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nVrednostNasaVal", SqlDbType.Money, direction: ParameterDirection.Output));
                    // Move documents also send the user id and receive an extra amount, read into
                    // ForPay76aOnly below; without IsMove that field keeps its default.
                    if (data.IsMove)
                    {
                        command.Parameters.Add(new SqlParameter("@p_nUserId", userId));
                        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nForPay76aOnly", SqlDbType.Money, direction: ParameterDirection.Output));
                    }

                    // Opened only if not already open, so a connection the caller opened is reused
                    // and then closed at the end of the method.
                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    // Output values are filled in only once ExecuteNonQuery returns, so the reads
                    // must come after it.
                    command.ExecuteNonQuery();

                    response.Value = ProcedureHelper.GetParameterData<decimal>(command, "@nVrednost");
                    response.Tax = ProcedureHelper.GetParameterData<decimal>(command, "@nDavek");
                    response.Excise = ProcedureHelper.GetParameterData<decimal>(command, "@nTrosarina");
                    response.Discount = ProcedureHelper.GetParameterData<decimal>(command, "@nPopust");
                    response.ForPay = ProcedureHelper.GetParameterData<decimal>(command, "@nZaPlacilo");
                    response.ValueInOurCurrency = ProcedureHelper.GetParameterData<decimal>(command, "@nVrednostNasaVal");
                    if (data.IsMove)
                    {
                        response.ForPay76aOnly = ProcedureHelper.GetParameterData<decimal>(command, "@p_nForPay76aOnly");
                    }
                }
                // The connection is closed only on this success path, after the command has been
                // disposed.
                conn.Close();

                return response;
            }
            catch (Exception ex)
            {
                // Only the message is kept; any amounts set before the failure stay in the
                // response.
                response.Error = ex.Message;
                return response;
            }
        }
        /// <summary>
        /// Incoming-invoice variant: takes the document key and way of sale, declares float outputs
        /// and converts those it maps to decimal; Excise and ForPay76aOnly are not set here.
        /// </summary>
        public static MoveGetOutSumResponse InvoiceGetInSum(DbConnection conn, string procedureName, string acKey, string wayOfSale)
        {
            var response = new MoveGetOutSumResponse();
            try
            {
                using (DbCommand command = conn.CreateCommand())
                {
                    command.CommandText = procedureName;
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@cKljuc", acKey));
                    command.Parameters.Add(new SqlParameter("@cNacProdaje", wayOfSale));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nTransport", SqlDbType.Float, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nDajatve", SqlDbType.Float, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nNepStr", SqlDbType.Float, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nVrednost", SqlDbType.Float, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nVredVal", SqlDbType.Float, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nDavekDDV", SqlDbType.Float, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nRabat", SqlDbType.Float, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nZaPlacilo", SqlDbType.Float, direction: ParameterDirection.Output));
                    command.Parameters.Add(ProcedureHelper.CreateParameter("@nPopust", SqlDbType.Float, direction: ParameterDirection.Output));

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    command.ExecuteNonQuery();

                    // Convert.ToDecimal on a double throws OverflowException for NaN, infinity or
                    // values beyond decimal's range, and the catch turns that into Error.
                    response.Value = Convert.ToDecimal(ProcedureHelper.GetParameterData<double>(command, "@nVrednost"));
                    response.Tax = Convert.ToDecimal(ProcedureHelper.GetParameterData<double>(command, "@nDavekDDV"));
                    response.Discount = Convert.ToDecimal(ProcedureHelper.GetParameterData<double>(command, "@nPopust"));
                    response.ForPay = Convert.ToDecimal(ProcedureHelper.GetParameterData<double>(command, "@nZaPlacilo"));
                    // ValueInOurCurrency is read from @nVredVal here, whereas the outgoing variant
                    // reads @nVrednostNasaVal.
                    response.ValueInOurCurrency = Convert.ToDecimal(ProcedureHelper.GetParameterData<double>(command, "@nVredVal"));
                }
                conn.Close();

                return response;
            }
            catch (Exception ex)
            {
                response.Error = ex.Message;
                return response;
            }
        }
    }
}
