/*
 * Exception type whose three constructors pass the message and inner exception straight to
 * Exception, so callers can catch this case by type.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class DatabaseUpgradeException : Exception
    {
        public DatabaseUpgradeException() : base() { }
        public DatabaseUpgradeException(string message) : base(message) { }
        public DatabaseUpgradeException(string message, Exception innerException) : base(message, innerException) { }
    }
}
