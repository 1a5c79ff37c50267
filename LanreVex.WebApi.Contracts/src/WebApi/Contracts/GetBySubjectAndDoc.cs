/*
 * Four string values, Subject, Doc, DocType and Type, with no logic.
 */
using System;
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class GetBySubjectAndDoc
    {
        public string Subject { get; set; }

        public string Doc { get; set; }

        public string DocType { get; set; }

        public string Type { get; set; }
    }
}
