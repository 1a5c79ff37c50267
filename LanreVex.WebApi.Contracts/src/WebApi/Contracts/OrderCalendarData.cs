/*
 * One calendar entry for a worker, with no behaviour. StartTime and EndTime are text, Date and
 * DateValid are nullable DateTime values, and PrstTime is a separate integer. Nothing here derives
 * one from another, so each must be set on its own.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class OrderCalendarData
    {
        public string Worker { get; set; }
        
        
        public string StartTime { get; set; }
        
        
        public string AcKey { get; set; }
        
        
        public int AnNo { get; set; }
        
        
        public DateTime? Date { get; set; }
        
        
        public DateTime? DateValid { get; set; }
        
        
        public int PrstTime { get; set; }
        
        
        public string EndTime { get; set; }
        
        
        public string Tool { get; set; }
        
        
        public string Customer { get; set; }
        
        
        public string Color { get; set; }
        
        
        public string Note { get; set; }
        
        
        public string DocType { get; set; }
        
        
        public bool IsDaily { get; set; }
    }
}
