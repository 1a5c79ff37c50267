/*
 * Same fields as LogModel, but Area, LogLevel and Status are plain ints. An enum value assigned by
 * cast is stored as its underlying number.
 */
using LanreVex.WebApi.Contracts.Enums;
using System;

namespace LanreVex.WebApi.Contracts
{
    public class LogModelOut
    {
        public string UserName { get; set; }
        public string Domain { get; set; }
        public int Area { get; set; }
        public string Action { get; set; }
        public int LogLevel { get; set; }        
        public int Status { get; set; }
        public string Message { get; set; }
        public string Request { get; set; }
    }
}
