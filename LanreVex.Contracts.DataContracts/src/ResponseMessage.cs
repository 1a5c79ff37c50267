/*
 * Generic envelope pairing content with error state. ErrorMessages starts as an empty list, and
 * HasErrors is set separately rather than derived from that list.
 */
using System.Collections.Generic;

namespace LanreVex.Contracts.DataContracts
{
    public class ResponseMessage<T>
    {
        public ResponseMessage()
        {
            ErrorMessages = new List<string>();
        }

        public T MessageContent { get; set; }

        public bool HasErrors { get; set; }

        public List<string> ErrorMessages { get; set; }
    }
}
