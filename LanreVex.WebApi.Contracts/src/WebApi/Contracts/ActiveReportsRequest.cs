/*
 * Holds a list of report strings, which is null until assigned, plus one document type.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ActiveReportsRequest
    {
        public List<string> Reports { get; set; }

        public string DocType { get; set; }
    }
}
