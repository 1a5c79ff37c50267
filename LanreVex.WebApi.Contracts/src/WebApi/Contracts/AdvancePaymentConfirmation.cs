/*
 * Three property bags with no behaviour: a key pair for an order and a move, a link row between
 * two documents, and a confirmation request that carries its link items both as a JSON string and
 * as a typed list. PaLinkMoveItemOrderItem holds a DocumentType in DocTypeNavigation next to the
 * strings TypeOfDoc and TypeOfDocument, and nothing here keeps them in step.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CreateFromOrderUpdateDate
    {
        public string AcKeyOrder { get; set; }
        public string AcKeyMove { get; set; }
    }

    public class PaLinkMoveItemOrderItem 
    {
        public string Ackey { get; set; }

        public string AcKeyView { get; set; }

        public int Anno { get; set; }

        public string Aclnkkey { get; set; }

        public int Anlnkno { get; set; }

        public string Actype { get; set; }

        public string Actypea { get; set; }

        public string Actypeb { get; set; }

        public double Anfieldna { get; set; }

        public double Anfieldnb { get; set; }

        public int? Anuserid { get; set; }

        public DateTime? Addate { get; set; }

        public string Acvalue { get; set; }

        public int? Anuserchg { get; set; }

        public DateTime? Adtimeins { get; set; }

        public DateTime? Adtimechg { get; set; }

        public int? Anuserins { get; set; }

        public int AnQid { get; set; }

        /// <summary>
        /// AnQty is decimal while Anfieldna and Anfieldnb are double, so only AnQty keeps exact
        /// decimal digits.
        /// </summary>
        public decimal AnQty { get; set; }

        public string OrderType { get; set; }

        public string TypeOfDoc { get; set; }

        public DocumentType DocTypeNavigation { get; set; }

        public string TypeOfDocument { get; set; }

    }

    public class PaAdvancePaymentConfirmation
    {
        public string Type { get; set; }

        public string DocType { get; set; }

        public string DocTypeNegAdvPay { get; set; }

        public string AcKey { get; set; }

        public DateTime Date { get; set; }

        public DateTime RateDate { get; set; }

        public string Error { get; set; }

        public decimal FxRate { get; set; }

        public string Subject { get; set; }

        public string RequestType { get; set; }

        public bool? IsPOS { get; set; }

        public bool? Fiscalize { get; set; }

        /// <summary>
        /// The link items can arrive here as serialized text, and nothing in this class parses that
        /// text into Items or checks that the two agree.
        /// </summary>
        public string AdvancePaymentLinkItemsJsonString { get; set; }

        public List<PaMoveAdvancePaymentLinksResponse> Items { get; set; }
    }
}
