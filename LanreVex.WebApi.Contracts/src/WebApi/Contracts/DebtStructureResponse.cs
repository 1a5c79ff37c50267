/*
 * One result row per subject: the amount due, ten period amounts, their sum and a type.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class DebtStructureResponse
    {
        public string SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string SubjectName2 { get; set; }
        public decimal Due { get; set; }
        public decimal Period1Amt { get; set; }
        public decimal Period2Amt { get; set; }
        public decimal Period3Amt { get; set; }
        public decimal Period4Amt { get; set; }
        public decimal Period5Amt { get; set; }
        public decimal Period6Amt { get; set; }
        public decimal Period7Amt { get; set; }
        public decimal Period8Amt { get; set; }
        public decimal Period9Amt { get; set; }
        public decimal Period10Amt { get; set; }
        /// <summary>
        /// PeriodSumAmt is carried as its own value; nothing here adds up the ten period fields.
        /// </summary>
        public decimal PeriodSumAmt { get; set; }
        public string Type { get; set; }
    }
}
