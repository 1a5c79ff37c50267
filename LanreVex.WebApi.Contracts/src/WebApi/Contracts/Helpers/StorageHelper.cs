/*
 * Decides whether a storage may load files. Every storage Guid except the single
 * FileLoadingUnsupported value allows it, and the Guids are compared by value.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.Helpers
{
    public static class StorageHelper
    {
        public static readonly Guid FileLoadingUnsupported = new Guid("7A45695C-0CF8-444F-8EE1-A11910D24A5F");

        public static bool AllowsFileLoading(Guid storageGuid)
        {
            return FileLoadingUnsupported != storageGuid;
        }

    }
}
