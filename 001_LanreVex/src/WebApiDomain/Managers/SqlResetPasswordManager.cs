/*
 * Resets a contact user's database login password. It first confirms that a domain was given and
 * the user exists, then looks up the user's email address. It then generates a new password, sets
 * it through the login password procedure without the old password, and returns the new plain
 * password with the email and username. Every database step catches any exception and turns it
 * into a response with Success false.
 */
namespace LanreVex.WebApiDomain.Managers
{
    using System.Data.Common;
    using System.Data.SqlClient;
    using Microsoft.EntityFrameworkCore;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;
    using LanreVex.WebApiDomain.Helpers;
    using System;
    using LanreVex.WebApi.Contracts;
    using System.Security.Cryptography;

    public class SqlResetPasswordManager : ISqlResetPasswordManager
    {
        protected readonly SuperUserDbContext _context;
        private static RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider();

        public SqlResetPasswordManager(SuperUserDbContext context)
        {
            _context = context;
        }

        public ForgotPasswordResponse ResetPassword(ForgotPasswordRequest forgotPasswordRequest)
        {
            // The lookup must succeed before any password is changed; its failure response,
            // including the InvalidUsername flag, is returned unchanged.
            var response = GetUserEmail(forgotPasswordRequest);

            if (!response.Success)
            {
                return response;
            }

            // A fresh password is generated on every call, so each successful reset returns a
            // different password.
            var newPassword = PasswordGenerator.Generate(8, 4, true, true, false, true);

            using (DbCommand cmd = _context.Database.GetDbConnection().CreateCommand())
            {
                try
                {
                    cmd.CommandText = "pPA_SysSQLLoginPswdChange";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@snUserID", forgotPasswordRequest.Username));
                    // The old password is sent as null, so the procedure is asked to set the new
                    // password without checking the old one.
                    cmd.Parameters.Add(new SqlParameter("@snPasswdOld", null));
                    // The new password is encoded with the request's PaWeb flag, the same way
                    // SqlLoginManager encodes passwords.
                    cmd.Parameters.Add(new SqlParameter("@snPasswd", SqlPasswordHelper.FullPasswordEncrypt(newPassword, forgotPasswordRequest.PaWeb)));

                    if (cmd.Connection.State != System.Data.ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }

                    cmd.ExecuteNonQuery();

                    // The plain generated password is returned to the caller together with the
                    // email found earlier.
                    return new ForgotPasswordResponse()
                    {
                        Success = true,
                        Password = newPassword,
                        Email = response.Email,
                        Username = forgotPasswordRequest.Username
                    };
                }
                catch (Exception)
                {

                    // Any failure while changing the password gives only Success false, with no
                    // email, username or password filled in.
                    return new ForgotPasswordResponse()
                    {
                        Success = false
                    };
                }
            }
        }

        /// <summary>
        /// Looks up the email address of the user who requested the password reset
        /// </summary>
        /// <param name="forgotPasswordRequest"></param>
        /// <returns>response</returns>
        public ForgotPasswordResponse GetUserEmail(ForgotPasswordRequest forgotPasswordRequest)
        {
            // The domain is trimmed and written back into the request object, so a domain of only
            // spaces becomes empty and is rejected below.
            forgotPasswordRequest.Domain = forgotPasswordRequest.Domain?.Trim();

            // A missing domain and an unknown user both give the same response with
            // InvalidUsername set, and the email query is never run.
            if (string.IsNullOrEmpty(forgotPasswordRequest.Domain) || !CheckUserExists(forgotPasswordRequest.Username))
            {
                return new ForgotPasswordResponse()
                {
                    Success = false,
                    InvalidUsername = true,
                    Domain = forgotPasswordRequest.Domain,
                    Username = forgotPasswordRequest.Username
                };
            }

            // Reads the acPhone column of the first contact address row with acType 'E' that
            // belongs to the contact whose acUserID matches.
            string GetEmailQuery = "select top 1 b.acPhone from tHE_SetSubjContact a join tHE_SetSubjContactAddress b on a.acSubject = b.acSubject and a.anNo = b.anNo and b.acType = 'E' where a.acUserID = @username";
            string email = string.Empty;

            using (DbCommand cmd = _context.Database.GetDbConnection().CreateCommand())
            {
                try
                {
                    cmd.CommandText = GetEmailQuery;
                    cmd.Parameters.Add(new SqlParameter("@username", forgotPasswordRequest.Username ?? string.Empty));

                    cmd.CommandType = System.Data.CommandType.Text;

                    if (cmd.Connection.State != System.Data.ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }

                    DbDataReader reader = cmd.ExecuteReader();

                    // With top 1 at most one row comes back. If none does, email stays empty and
                    // the response still reports Success true.
                    while (reader.Read())
                    {
                        email = reader.GetString(0);
                    }

                    reader.Close();

                    return new ForgotPasswordResponse()
                    {
                        Email = email,
                        Success = true,
                        Domain = forgotPasswordRequest.Domain,
                        Username = forgotPasswordRequest.Username
                    };
                }
                catch (Exception)
                {

                    // A failed query or a NULL value in the read column (GetString throws on NULL)
                    // gives Success false, without domain or username filled in.
                    return new ForgotPasswordResponse()
                    {
                        Success = false
                    };
                }
            }
        }

        /// <summary>
        /// check if user exists in the database
        /// </summary>
        /// <param name="userName"></param>
        /// <returns>true or false</returns>
        private bool CheckUserExists(string userName)
        {
            // A null user name is sent as an empty string. The user exists only if a non-empty
            // acUserId comes back.
            string CheckUserQuery = "SELECT top 1 acUserId from tHE_SetSubjContact where acUserId = @username";
            string username = string.Empty;

            using (DbCommand cmd = _context.Database.GetDbConnection().CreateCommand())
            {
                try
                {
                    cmd.CommandText = CheckUserQuery;
                    cmd.Parameters.Add(new SqlParameter("@username", userName ?? string.Empty));

                    cmd.CommandType = System.Data.CommandType.Text;

                    if (cmd.Connection.State != System.Data.ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }

                    DbDataReader reader = cmd.ExecuteReader();

                    // At most one row is read. A NULL acUserId makes GetString throw, which the
                    // catch turns into false.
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

                    // Any database error is treated as the user not existing, which GetUserEmail
                    // reports as an invalid username.
                    return false;
                }
            }
        }
    }
}
