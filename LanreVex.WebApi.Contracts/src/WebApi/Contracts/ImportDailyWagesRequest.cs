/*
 * Daily wage import request that carries a single optional Date for the whole batch of rows, plus
 * an input type and a localization.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ImportDailyWagesRequest
    {
        public DateTime? Date { get; set; }
        public List<ImportDailyWageData> CodebookItems { get; set; }
        public int InputType { get; set; }
        public string Localization { get; set; }
    }
}
