/*
 * Result wrapper. The base type carries Success and Error, and SeltatixResponse<T> adds a Payload
 * of a reference type.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class SeltatixResponse
    {
        public bool Success { get; set; }
        public string Error { get; set; }

        public SeltatixResponse(bool success)
        {
            this.Success = success;
        }

        /// <summary>
        /// The error-only constructor always sets Success to false.
        /// </summary>
        public SeltatixResponse(string error)
        {
            this.Success = false;
            this.Error = error;
        }

        public SeltatixResponse(bool success, string error)
        {
            this.Success = success;
            this.Error = error;
        }
    }

    public class SeltatixResponse<T>:SeltatixResponse 
        where T: class
    {
        public T Payload { get; set; }

        public SeltatixResponse(bool success) : base(success)
        {
        }

        public SeltatixResponse(string error) : base(error)
        {
        }

        public SeltatixResponse(bool success, string error) : base(success, error)
        {
        }

        /// <summary>
        /// Example: passing just a payload gives Success true and Error null, while passing a
        /// payload with false keeps the Payload but marks it failed. When T is string, a single
        /// string argument binds to the error constructor instead, since that one needs no default
        /// arguments.
        /// </summary>
        public SeltatixResponse( T payload, bool success = true, string error = null) : base(success)
        {
            this.Payload = payload;
            this.Error = error;
        }

    }


}
