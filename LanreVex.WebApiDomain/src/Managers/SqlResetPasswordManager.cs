/*
 * Resets a forgotten password for a contact user and returns the newly generated plain password
 * together with the contact's email address in the response. ResetPassword first calls
 * GetUserEmail. That requires a non-blank domain and runs CheckUserExists before looking up the
 * email, and a missing user or a missing email ends the flow before any password changes. Failures
 * are reported through Success false instead of exceptions, because every database step except
 * GetPaWeb catches all exceptions. All commands share the EF context's connection and leave it
 * open.
 */
using System.Data;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class SqlResetPasswordManager : ISqlResetPasswordManager
{
    /// <summary>
    /// Provides the connection that every query and procedure call in this class reuses.
    /// </summary>
    protected readonly SuperUserDbContext _context;

    public SqlResetPasswordManager(SuperUserDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Returns the lookup response unchanged when the lookup fails. When the user exists but has no
    /// email, it returns a failure with InvalidUsername left false, which lets callers tell "no
    /// email" apart from "unknown user".
    /// </summary>
    public ForgotPasswordResponse ResetPassword(ForgotPasswordRequest forgotPasswordRequest)
    {
        var response = this.GetUserEmail(forgotPasswordRequest);
        if (!response.Success)
        {
            return response;
        }

        if (string.IsNullOrWhiteSpace(response.Email))
        {
            return new ForgotPasswordResponse { Success = false, Domain = response.Domain, Username = response.Username };
        }

        // The new password is generated before the database call and is returned in plain form in
        // the response so that it can be delivered to the email address.
        var password = PasswordGenerator.Generate(12, 4, true, true, false, true);
        using (var cmd = _context.Database.GetDbConnection().CreateCommand())
        {
            try
            {
                cmd.CommandText = "pPA_SysSQLLoginPswdChange";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@snUserID", forgotPasswordRequest.Username));
                // No old password is supplied, so the change does not depend on knowing the
                // current password.
                cmd.Parameters.Add(new SqlParameter("@snPasswdOld", null));
                cmd.Parameters.Add(new SqlParameter("@snPasswd", SqlPasswordHelper.FullPasswordEncrypt(password, forgotPasswordRequest.PaWeb)));

                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                // The procedure's return value is not captured here, so success means only that no
                // exception was thrown.
                cmd.ExecuteNonQuery();
                var forgotPasswordResponse = new ForgotPasswordResponse()
                {
                    Success = true,
                    Password = password,
                    Email = response.Email,
                    Username = forgotPasswordRequest.Username
                };
                return forgotPasswordResponse;
            }
            catch (Exception)
            {
                // Any failure returns a bare response with no username, domain or email.
                return new ForgotPasswordResponse() { Success = false };
            }
        }
    }

    /// <summary>
    /// Trims Domain in place on the caller's request object. The domain only has to be non-blank
    /// and is not used in either query.
    /// </summary>
    public ForgotPasswordResponse GetUserEmail(ForgotPasswordRequest forgotPasswordRequest)
    {
        forgotPasswordRequest.Domain = forgotPasswordRequest.Domain?.Trim();
        if (string.IsNullOrEmpty(forgotPasswordRequest.Domain) || !this.CheckUserExists(forgotPasswordRequest.Username))
        {
            return new ForgotPasswordResponse { Success = false, InvalidUsername = true, Domain = forgotPasswordRequest.Domain, Username = forgotPasswordRequest.Username };
        }

        var email = string.Empty;
        // Takes the acPhone column from the first address row of type 'E' linked to the contact
        // that owns the user id. If there is no such row, email stays empty.
        var sql = "select top 1 b.acPhone from tHE_SetSubjContact a join tHE_SetSubjContactAddress b on a.acSubject = b.acSubject and a.anNo = b.anNo and b.acType = 'E' where a.acUserID = @username";
        using (var cmd = this._context.Database.GetDbConnection().CreateCommand())
        {
            try
            {
                cmd.CommandText = sql;
                cmd.Parameters.Add(new SqlParameter("@username", (object)forgotPasswordRequest.Username ?? DBNull.Value));

                cmd.CommandType = CommandType.Text;
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // At most one row can arrive because of top 1. A NULL value makes GetString
                    // throw, which the catch turns into Success false.
                    email = reader.GetString(0);
                }

                reader.Close();
                var forgotPasswordResponse = new ForgotPasswordResponse()
                {
                    Email = email,
                    Success = true,
                    Domain = forgotPasswordRequest.Domain,
                    Username = forgotPasswordRequest.Username
                };
                return forgotPasswordResponse;
            }
            catch (Exception)
            {
                return new ForgotPasswordResponse() { Success = false };
            }
        }
    }

    /// <summary>
    /// Reads the contact's acPaWeb flag. It is true only when the value is the string "T", and a
    /// missing row or NULL gives false. Exceptions here are not caught.
    /// </summary>
    public bool GetPaWeb(string userName)
    {
        var sql = "SELECT top 1 acPaWeb from tHE_SetSubjContact where acUserId = @username";
        using (var cmd = this._context.Database.GetDbConnection().CreateCommand())
        {
            cmd.CommandText = sql;
            cmd.Parameters.Add(new SqlParameter("@username", (object)userName ?? DBNull.Value));
            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            return cmd.ExecuteScalar() as string == "T";
        }
    }

    /// <summary>
    /// Treats the user as existing only when a row comes back with a non-empty acUserId. Any query
    /// error counts as "not found".
    /// </summary>
    private bool CheckUserExists(string userName)
    {
        var username = string.Empty;
        var sql = "SELECT top 1 acUserId from tHE_SetSubjContact where acUserId = @username";
        using (var cmd = this._context.Database.GetDbConnection().CreateCommand())
        {
            try
            {
                cmd.CommandText = sql;
                cmd.Parameters.Add(new SqlParameter("@username", (object)userName ?? DBNull.Value));
                cmd.CommandType = CommandType.Text;
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    username = reader.GetString(0);
                }

                reader.Close();
                if (!string.IsNullOrEmpty(username))
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
