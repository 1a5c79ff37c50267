/*
 * Fiscalization record for a tip linked through MoveQid, with value and percent as decimals, a
 * Fiscalised flag and an Error string.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
	public class MoveTipFiscalization
    {
        public int AnQid { get; set; }
        public int MoveQid { get; set; }
        public decimal Value { get; set; }
        public string Error { get; set; }
        public bool Fiscalised { get; set; }
        public string PayMethod { get; set; }
        public string Type { get; set; }
        public decimal Percent { get; set; }
    }
}
