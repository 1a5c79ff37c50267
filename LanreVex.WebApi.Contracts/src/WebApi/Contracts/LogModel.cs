/*
 * Log entry with user, domain, action, message and request text. Area, level and status use the
 * LogArea, Level and LogStatus enums.
 */
using LanreVex.WebApi.Contracts.Enums;
using System;

namespace LanreVex.WebApi.Contracts
{
    public class LogModel
    {
        public string UserName { get; set; }
        public string Domain { get; set; }
        public LogArea Area { get; set; }
        public string Action { get; set; }
        public Level LogLevel { get; set; }        
        public LogStatus Status { get; set; }
        public string Message { get; set; }
        public string Request { get; set; }
    }
}
