/*
 * Describes an error dialog as plain data: title, message, type, checksum, extended text and job
 * number, plus a list of button labels and a list of integer results, each list null unless
 * assigned.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CreateAttachmentError
    {
        public List<string> Buttons { get; set; }

        public string Checksum { get; set; }

        public int Dlgtype { get; set; }

        public string Error { get; set; }

        public string Extended { get; set; }

        public int Job { get; set; }

        public string Message { get; set; }

        public List<int> Results { get; set; }

        public string Title { get; set; }

        public string Type { get; set; }
    }
}
