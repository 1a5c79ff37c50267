/*
 * Mail account settings: service and class name, server, credentials, port, timeout, TLS, SASL,
 * POP3 and EHLO options, in and out boxes, the sender and an error.
 */
namespace LanreVex.WFApi.Contracts
{
    public class UserMailData
    {
		public string service { get; set; } = string.Empty;
		public string className { get; set; } = string.Empty;
		public string server { get; set; } = string.Empty;
		public string username { get; set; } = string.Empty;
		public string password { get; set; } = string.Empty;
		public int port { get; set; }
		public int timeout { get; set; }
		public bool useSASL { get; set; }
		public string useSSLTLS { get; set; } = string.Empty;
		public bool forceTLS12 { get; set; }
		public bool useTLS { get; set; }
		public bool usePOP3Login { get; set; }
		public bool useEHLO { get; set; }
		/// <summary>
		/// Of the strings, only inBox has no empty default, so it stays null until it is set; port
		/// and timeout default to zero.
		/// </summary>
		public string inBox { get; set; }
		public string outBox { get; set; } = string.Empty;
		public string sender { get; set; } = string.Empty;
		public string senderName { get; set; } = string.Empty;
		public string Error { get; set; } = string.Empty;
		public bool useSMTPSend { get; set; }
		public bool ForCompany { get; set; }
	}
}
