/*
 * Finds the receiver and issuer for a manufacturing document type, movement type and item on the
 * caller's connection, in two ways. One overload calls the pHF_WOGetReceiverIssuer stored
 * procedure and copies its outputs. The other queries the item, movement and document type tables
 * directly; when nothing usable is found, it loads an error text and sets Status to "1". Both
 * leave the connection open and let database exceptions reach the caller.
 */
namespace LanreVex.WebApiDomain.Helpers
{
    using System.Data;
    using System.Data.Common;
    using Microsoft.Data.SqlClient;

    using LanreVex.WebApi.Contracts;

    public static class ManufacturingHelper
    {
        /// <summary>
        /// A call with exactly four arguments binds here, because C# prefers the overload that
        /// needs no omitted optional parameter.
        /// </summary>
        public static WOGetReceiverIssuerResponse GetReceiverIssuer(DbConnection conn, string docType, string type, string item)
        {
            WOGetReceiverIssuerResponse response = new WOGetReceiverIssuerResponse();
            using (var dbCommand = conn.CreateCommand())
            {
                dbCommand.CommandText = "pHF_WOGetReceiverIssuer";
                dbCommand.CommandType = CommandType.StoredProcedure;

                dbCommand.Parameters.Add(new SqlParameter("@cDNPoslDog", docType));
                dbCommand.Parameters.Add(new SqlParameter("@cTip", type));
                dbCommand.Parameters.Add(new SqlParameter("@cIdent", item));
                dbCommand.Parameters.Add(new SqlParameter("@cPrejemnik", SqlDbType.VarChar, 30) { Direction = ParameterDirection.Output });
                dbCommand.Parameters.Add(new SqlParameter("@cIzdajatelj", SqlDbType.VarChar, 30) { Direction = ParameterDirection.Output });
                dbCommand.Parameters.Add(new SqlParameter("@cStatus", SqlDbType.VarChar, 1) { Direction = ParameterDirection.Output });
                dbCommand.Parameters.Add(new SqlParameter("@p_cAutoInvoSerialNo", SqlDbType.VarChar, 1) { Direction = ParameterDirection.Output });
                
                // Output values start as empty strings; after execution, ToString turns a database
                // null into an empty string too.
                dbCommand.Parameters["@cPrejemnik"].Value = string.Empty;
                dbCommand.Parameters["@cIzdajatelj"].Value = string.Empty;
                dbCommand.Parameters["@cStatus"].Value = string.Empty;
                dbCommand.Parameters["@p_cAutoInvoSerialNo"].Value = string.Empty;

                if (dbCommand.Connection.State != ConnectionState.Open)
                {
                    dbCommand.Connection.Open();
                }
                
                dbCommand.ExecuteNonQuery();

                response.Receiver = dbCommand.Parameters["@cPrejemnik"].Value.ToString();
                response.Issuer = dbCommand.Parameters["@cIzdajatelj"].Value.ToString();
                // DocType, Type and Ident echo the inputs rather than results from the procedure.
                response.DocType = docType;
                response.Type = type;
                response.Ident = item;
                response.Status = dbCommand.Parameters["@cStatus"].Value.ToString();
                response.AutoInvoSerialNo = dbCommand.Parameters["@p_cAutoInvoSerialNo"].Value.ToString();
            }

            return response;
        }

        public static WOGetReceiverIssuerResponse GetReceiverIssuer(DbConnection conn, string docType, string type, string item, string warehouse = "")
        {
            WOGetReceiverIssuerResponse response = new WOGetReceiverIssuerResponse();
            // Status starts at "0" and becomes "1", with Error filled, when the lookup gives no
            // document type or neither a receiver nor an issuer.
            response.Status = "0";
              
            using (var dbCommand = conn.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                // The left joins keep the item row even when no movement or document type matches,
                // so a known item can yield a row with empty receiver, issuer and DocType.
                dbCommand.CommandText = "SELECT DISTINCT I.acIdent, DT.acReceiver, DT.acIssuer, DT.acDocType, DT.acSetOf, DT.acType, I.acSetOfItem FROM dbo.tHE_SetItem AS I LEFT JOIN dbo.tPA_SetDocTypeMove AS DTM ON I.acSetOfItem = DTM.acSetOfItem AND DTM.acDocType = @docType AND DTM.acType = @type LEFT JOIN dbo.tPA_SetDocType AS DT ON DTM.acDocTypeMovement = DT.acDocType WHERE I.acIdent = @item";
                // Null inputs are sent as empty strings rather than as database nulls.
                dbCommand.Parameters.Add(new SqlParameter("@docType", docType ?? string.Empty));
                dbCommand.Parameters.Add(new SqlParameter("@type", type ?? string.Empty));
                dbCommand.Parameters.Add(new SqlParameter("@item", item ?? string.Empty));

                if (dbCommand.Connection.State != ConnectionState.Open)
                {
                    dbCommand.Connection.Open();
                }

                DbDataReader dataReader = dbCommand.ExecuteReader();

                if (dataReader.HasRows)
                {
                    // With several distinct rows, each read overwrites the response, so the last
                    // row wins; with no rows every field stays unset, including Type and Ident.
                    while (dataReader.Read())
                    {
                        response.Receiver = dataReader.GetValue(dataReader.GetOrdinal("acReceiver")).ToString();
                        response.Issuer = dataReader.GetValue(dataReader.GetOrdinal("acIssuer")).ToString();
                        response.DocType = dataReader.GetValue(dataReader.GetOrdinal("acDocType")).ToString();
                        response.SetOf = dataReader.GetValue(dataReader.GetOrdinal("acSetOf")).ToString();
                        response.SetOfItem = dataReader.GetValue(dataReader.GetOrdinal("acSetOfItem")).ToString();
                        response.Type = type;
                        response.Ident = item;
                        response.AutoInvoSerialNo = "F";
                    }
                }

                // The reader must be closed before the command runs its second query on the same
                // connection.
                dataReader.Close();

                string errorTxt = string.Empty;
                // Null entries join as empty text: docType "A" and item "X", with no DocType or
                // SetOfItem found, give "A;;;X".
                string[] arr = { docType, response.DocType, response.SetOfItem, item };
                string ss = string.Join(";", arr);

                if (string.IsNullOrEmpty(response.DocType) || (string.IsNullOrEmpty(response.Receiver) && string.IsNullOrEmpty(response.Issuer)))
                {
                    // The command is reused; the earlier parameters stay attached, and the new
                    // text uses only @descriptionParams.
                    dbCommand.CommandText = "select c.acValue AS Caption, d.acValue AS Description from dbo.fPA_GetIrisCaption_ITF(4575) AS c cross apply dbo.fPA_GetIrisDescr_ITF(4575, null, @descriptionParams) AS d";
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.Parameters.Add(new SqlParameter("@descriptionParams", ss));

                    if (dbCommand.Connection.State != ConnectionState.Open)
                    {
                        dbCommand.Connection.Open();
                    }
                    dataReader = dbCommand.ExecuteReader();
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            // Caption and description are joined with a pair of HTML line breaks;
                            // if several rows come back, the last one is kept.
                            errorTxt = dataReader.GetValue(dataReader.GetOrdinal("Caption")).ToString() + ":<br><br>" + dataReader.GetValue(dataReader.GetOrdinal("Description")).ToString();
                        }
                        dataReader.Close();
                    }
                    response.Status = "1";
                    response.Error = errorTxt;
                }
                // This closes whichever reader is current, whether or not the error query ran;
                // closing an already closed reader does nothing.
                dataReader.Close();
                return response;
            }
        }
    }
}
