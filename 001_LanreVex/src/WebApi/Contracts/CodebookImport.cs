/*
 * Types for importing classification codebooks: a request with group, code and type strings plus
 * Classification items, and a response extending ImportCodebookData<Classification> with its
 * groups.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ClassificationImportRequest
    {
        public string Group { get; set; }
        public string Code { get; set; }
        public string Desc { get; set; }
        public string Type { get; set; }
        public string Loc { get; set; }
        public List<Classification> CodebookItems { get; set; }
    }

    public class ImportClassificationResponse : ImportCodebookData<Classification>
    {
        public List<ClassificationGroup> ClassificationGroup { get; set; }
    }

    public class ClassificationGroup
    {
        /// <summary>
        /// All four group fields are strings, AcMarked and AcDefault included, so this type does
        /// not limit them to boolean values.
        /// </summary>
        public string AcMarked { get; set; }
        public string AcDefault { get; set; }
        public string AcName { get; set; }
        public string AcID { get; set; }
    }
}
