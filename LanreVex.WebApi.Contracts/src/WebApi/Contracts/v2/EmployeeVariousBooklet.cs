/*
 * Holds one entry for a Worker: type, number and serial strings, issuer and city, nullable issue
 * and validity dates, a Category list and a Qid.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2
{
    public class EmployeeVariousBooklet
    {
        public string Worker { get; set; }
        public int Id { get; set; }
        public string Type { get; set; }
        public bool Active { get; set; }
        public string Number { get; set; }
        public string SerialNo { get; set; }
        public string Issuer { get; set; }
        public string CityIssue { get; set; }
        public DateTime? DateIssue { get; set; }
        public DateTime? DateValid { get; set; }
        /// <summary>
        /// Category is a List, so one entry can hold several values. It is null until assigned.
        /// </summary>
        public List<string> Category { get; set; }
        public string Note { get; set; }
        public string InsuredNo { get; set; }
        public int Qid { get; set; }
        public string TypeName { get; set; }
    }
}
