/*
 * Holds one cash register payment line: a key with its display text, a line number, name, payment
 * method, amount and account. Currency and MoveCurrency are separate, so the two may differ.
 */
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
	public class CashRegPaymentsModel
	{
		public string AcKey { get; set; }

		public string AcKeyDisplay { get; set; }

		public int AnNo { get; set; }

		public string Name { get; set; }
		
		public string LnkKey { get; set; }

		public string PayMethod { get; set; }

		public decimal Amount { get; set; }

		public string Acct { get; set; }
				
		public string Currency { get; set; }

		public string MoveCurrency { get; set; }
	}
}
