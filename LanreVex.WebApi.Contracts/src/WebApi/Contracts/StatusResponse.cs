/*
 * Defines a generic result envelope made of a status flag, a message and any data object, built
 * through static factories.
 */
namespace LanreVex.WebApi.Contracts
{
    public class StatusResponse
    {

        public bool Status { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }

        /// <summary>
        /// Both Ok factories set Message to StatusResponseMessage.Ok, and no factory here uses the
        /// other constants.
        /// </summary>
        public static StatusResponse Ok()
        {
            return new StatusResponse() { Message = StatusResponseMessage.Ok, Status = true };
        }

        public static StatusResponse Ok(object data)
        {
            return new StatusResponse() { Message = StatusResponseMessage.Ok, Status = true, Data = data };
        }

        /// <summary>
        /// Leaves Message null, so readers cannot count on a message when a call fails.
        /// </summary>
        public static StatusResponse NotOk()
        {
            return new StatusResponse() { Status = false };
        }

        public static StatusResponse NotOk(string message)
        {
            return new StatusResponse() { Status = false, Message = message };
        }
    }

    /// <summary>
    /// NotOk(string) accepts these codes or any other text.
    /// </summary>
    public sealed class StatusResponseMessage
    {
        public const string Ok = "ok";
        public const string NotAllowed = "notAllowed";
        public const string InUse = "inUse";
    }
}
