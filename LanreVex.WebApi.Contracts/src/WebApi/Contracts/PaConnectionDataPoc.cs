/*
 * Flat link row between two documents: both keys with their display forms, a value, an optional
 * date and an optional TypeOfDocumentEnum, which may be null.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaConnectionDataPoc
    {
        public int AnQid { get; set; }

        public string Ackey { get; set; }

        public string AckeyView { get; set; }

        public string Aclnkkey { get; set; }

        public string AclnkkeyView { get; set; }

        public string Acvalue { get; set; }
        public Nullable<DateTime> Date { get; set; }

        public Enums.TypeOfDocumentEnum? TypeOfDocument { get; set; }
    }
}
