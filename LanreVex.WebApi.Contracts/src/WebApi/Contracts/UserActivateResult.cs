/*
 * Result of a user activation with a success flag, username, optional id and error text; the
 * constructors build either a general result or a failure.
 */
namespace LanreVex.WebApi.Contracts
{
    public class UserActivateResult
    {
        public bool Success { get; set; }
        public string Username { get; set; }
        public int? Id { get; set; }
        public string Error { get; set; }

        /// <summary>
        /// Leaves every default in place: Success false, Id null.
        /// </summary>
        public UserActivateResult() { }

        /// <summary>
        /// Always sets Id, so Id is non-null here even when success is false.
        /// </summary>
        public UserActivateResult(bool success, string username, int id, string error = null)
        {
            Success = success;
            Username = username;
            Id = id;
            Error = error;
        }

        /// <summary>
        /// Failure shortcut: Success is false and Id stays null.
        /// </summary>
        public UserActivateResult(string username, string error)
        {
            Success = false;
            Username = username;
            Error = error;
        }
    }
}
